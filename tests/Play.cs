// Test helper: starts the game through the host, as `dotnet run --project example` does, with its
// own temporary persistentDataPath, and runs the host's typed commands.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    readonly StringWriter output = new StringWriter();
    public readonly Host Host;
    public readonly string DataPath;

    public Play(bool touch = false, string dataPath = null)
    {
        DataPath = dataPath ?? Directory.CreateTempSubdirectory("game-test").FullName;
        Application.persistentDataPath = DataPath;
        Host = new Host(touch, output);
    }

    /// <summary>A new game continued into level 1, as a new user starts it.</summary>
    public static Play Level(bool touch = false)
    {
        Play play = new Play(touch);
        play.Run("call All MENU StartNEWGame", "wait 3", "call All MENU ContinNewGame", "wait 3");
        return play;
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string c in commands) Host.Execute(c);
        return output.ToString();
    }

    public string Show() { return Run("show"); }

    public string Log { get { string p = Path.Combine(DataPath, "Player.log"); return File.Exists(p) ? File.ReadAllText(p) : ""; } }
}
