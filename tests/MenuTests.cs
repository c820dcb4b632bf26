using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void NewGameShowsTheStoryThenContinueStartsLevelOneAtItsSpawnPoint()
    {
        Play play = new Play();
        Assert.Contains("[START_MENU]", play.Show());

        string story = play.Run("call All MENU StartNEWGame", "wait 3", "show");
        Assert.Contains("[ZADANIE_Canvas]", story);
        Assert.Contains("Story: The evil sorcerer Watchmaker", story);

        string level = play.Run("call All MENU ContinNewGame", "wait 3", "show");
        Assert.Contains("scene 1 \"Level_1\"", level);
        Assert.Contains("player (0.00, 0.00, -20.00)", level);
        Assert.Contains("(Heart3)", level);
        Assert.Contains("InformText: Find the watch details.", level);

        Assert.Contains("[PAUSE_Convas]", play.Run("key Escape", "show"));
        Assert.DoesNotContain("Exception", play.Log);
    }
}
