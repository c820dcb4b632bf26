/*
 * Drives the start, pause and settings menus through a Play host: it calls menu methods on objects
 * by name, sets UI controls and sends keys. It then checks the text from show, static AllScore and
 * settings fields, the audio mixer and the save file under the host's DataPath. Tests that need a
 * second start build another Play with the first one's DataPath, so saves and settings written by
 * the first are read back. WithSystemLanguage swaps CurrentUICulture around a test body and
 * restores it in finally, even when an assertion throws.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    const string NewGame = "call All MENU StartNEWGame", Continue = "call All MENU ContinNewGame";

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void NewGameShowsTheStoryThenContinueStartsLevelOneAtItsSpawnPoint(bool pausedFirst)
    {
        Play play = new Play();
        Assert.Contains("[START_MENU]", play.Show());
        // wait 0 does nothing. With pausedFirst, Escape opens the pause menu before each menu
        // call, so both calls must also work while paused.
        string pause = pausedFirst ? "key Escape" : "wait 0";

        string story = play.Run(pause, "call All MENU StartNEWGame", "wait 3", "show");
        Assert.Contains("[ZADANIE_Canvas]", story);
        Assert.Contains("Story: The evil sorcerer Watchmaker", story);

        string level = play.Run(pause, "call All MENU ContinNewGame", "wait 3", "show");
        Assert.Contains("scene 1 \"Level_1\"", level);
        // Level one starts at its spawn point with three hearts and the first task text.
        Assert.Contains("player (0.00, 0.00, -20.00)", level);
        Assert.Contains("(Heart3)", level);
        Assert.Contains("InformText: Find the watch details.", level);

        Assert.Contains("[PAUSE_Convas]", play.Run("key Escape", "show"));
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void PlainStartMenuNewGameResetsAndLoadsLevelOne()
    {
        Play play = new Play();
        // Both fields are set to 1 first, so a reset to 0 by the plain start menu's new game can
        // be seen. That path loads level one at once, without the story screen.
        AllScore._LevelIndex = 1; AllScore.Fanaric = 1;
        Assert.Contains("scene 1 \"Level_1\"", play.Run("call Start_Menu StartNEWGame", "wait 0.1", "show"));
        Assert.Equal(0, AllScore._LevelIndex);
        Assert.Equal(0, AllScore.Fanaric);
    }

    [Theory]
    [InlineData("All MENU", false)]
    [InlineData("All MENU", true)]
    [InlineData("Start_Menu", false)]
    public void ContinueLoadsTheSavedLevelAndWithNoneDoesNothing(string menu, bool paused)
    {
        Play first = new Play();
        // With no save yet, LoadGame leaves the game in scene 0.
        Assert.Contains("scene 0 \"Start_Menu_level\"", first.Run("call " + menu + " LoadGame", "wait 3", "show"));
        // Playing into the level and exiting there writes a save for the second host to load.
        first.Run(NewGame, "wait 3", Continue, "wait 3", "call All MENU ExitGame");

        Play again = new Play(dataPath: first.DataPath);
        if (paused) again.Run("key Escape");
        Assert.Contains("scene 1 \"Level_1\"", again.Run("call " + menu + " LoadGame", "wait 3", "show"));
        Assert.DoesNotContain("Exception", again.Log);
    }

    /// <summary>
    /// FindObjectOfType returns an active object of the type, or null when there is none.
    /// </summary>
    static T Found<T>() where T : Object { return Object.FindObjectOfType<T>(); }

    static void WithSystemLanguage(string culture, System.Action run)
    {
        CultureInfo was = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try { run(); }
        finally { CultureInfo.CurrentUICulture = was; }
    }

    [Theory]
    [InlineData("de-DE", 3, 2, "Neues Spiel.")]
    [InlineData("nl-NL", 2, 0, "New Game")]
    [InlineData("ru-RU", 1, 1, "Новая Игра")]
    [InlineData("fr-FR", 4, 3, "Nouveau jeu")]
    [InlineData("es-ES", 5, 4, "Nuevo juego")]
    public void FirstStartPicksTheSystemLanguageAndItsDropdownSlot(string culture, int code, int slot, string newGame)
    {
        // Each row pairs a culture with the LangSel code and the dropdown slot it must pick. Codes
        // and slots differ; German, for example, has code 3 but slot 2. Dutch, which has no text
        // of its own here, gets English: code 2, slot 0.
        WithSystemLanguage(culture, () =>
        {
            Play play = new Play();
            Assert.Equal(code, AllScore.LangSel);
            Assert.Equal(slot, Found<DropDaunLengSell>()._dropd.value);
            Assert.Contains("NewGame: " + newGame, play.Show());
            Assert.Equal("", Leng_select._langQestTextInfo[0]);
        });
    }

    [Fact]
    public void LanguageDropdownAndButtonsSwitchEveryTextAndTheChoiceIsKept()
    {
        Play play = new Play();
        // Slot 2 of the language dropdown is German, as in the de-DE row, and the difficulty
        // dropdown's options switch too.
        Assert.Contains("NewGame: Neues Spiel.", play.Run("set All MENU/HELPconvas/Language 2", "wait 0.02", "show"));
        Assert.Equal("Einfach", Found<LevelDifficul>()._dropdDiff.options[0].text);
        // The caption is inactive, so it is found with includeInactive true. looktext(43) must
        // then produce the German text.
        PredmetInfo caption = GameObject.Find("All MENU").GetComponentInChildren<PredmetInfo>(true);
        caption.looktext(43);
        Assert.Equal("Finden Sie alle Details für Stunden.", caption.GetComponent<Text>().text);

        Assert.Contains("NewGame: Новая Игра", play.Run("call All MENU RuSel", "wait 0.02", "show"));
        // After the RuSel and USSel buttons, a new game is started before the restart that reads
        // the choice back.
        Assert.Contains("NewGame: New Game", play.Run("call All MENU USSel", NewGame, "wait 0.02", "show"));

        // Saved English wins over a Russian system on the next start.
        WithSystemLanguage("ru-RU", () =>
            Assert.Contains("NewGame: New Game", new Play(dataPath: play.DataPath).Show()));
    }

    [Theory]
    [InlineData(0, "Easy")]
    [InlineData(1, "Middle")]
    [InlineData(2, "Hard")]
    public void ChosenDifficultyEnablesItsObjectInLevelOne(int difficulty, string shown)
    {
        Play play = new Play();
        // The dropdown is first set to 2 and then to the row's value. Setting a Unity Dropdown to
        // the value it already has raises no change event, so this makes rows 0 and 1 a real
        // change; row 2 is applied by the first set.
        play.Run("set All MENU/HELPconvas/Difficulty 2", "set All MENU/HELPconvas/Difficulty " + difficulty);
        Assert.Equal(difficulty, AllScore.DifficultLevel);
        Assert.Equal(difficulty, Found<LevelDifficul>().TEST_deficult);

        string list = play.Run(Continue, "wait 3", "list");
        foreach (string level in new[] { "Easy", "Middle", "Hard" })
            Assert.Equal(level == shown, list.Contains("LEVEL/" + level));
    }

    [Theory]
    [InlineData(-1)]
    [InlineData(3)]
    public void DifficultyOutsideZeroToTwoChangesNothing(int difficulty)
    {
        Play play = new Play();
        // DifficulNow is called directly with a value outside 0 to 2. The stored level, the test
        // field and the dropdown must all keep the 1 set before it.
        play.Run("set All MENU/HELPconvas/Difficulty 1", "call All MENU/HELPconvas/Difficulty DifficulNow " + difficulty);
        Assert.Equal(1, AllScore.DifficultLevel);
        Assert.Equal(1, Found<LevelDifficul>().TEST_deficult);
        Assert.Equal(1, Found<LevelDifficul>()._dropdDiff.value);
    }

    [Fact]
    public void MouseSpeedInvertAndCrouchKeySettingsReachThePlayer()
    {
        Play play = new Play();
        play.Run(Continue, "wait 3", "key Escape", "call All MENU HelpMenus", "set SliderMouse 2",
            "set All MENU/HELPconvas/MouseInvert true", "set All MENU/HELPconvas/CrouchCtrl true");
        // The expected text uses f1 in the current culture, so it reads 2.0 or 2,0 to match the
        // game's own formatting.
        Assert.Contains("MouseSpeedText: " + 2f.ToString("f1"), play.Run("wait 0.02", "show"));

        play.Run("key Escape", "axis Mouse X 5", "axis Mouse Y 5", "wait 0.02", "axis Mouse X 0", "axis Mouse Y 0");
        Assert.Equal(2f, AllScore._moseSpeed);
        // One 0.02 s frame of axis 5 at speed 2 turns the view 10 degrees, and with the mouse
        // inverted the camera pitches by +10 degrees.
        Assert.Contains("facing 10", play.Show());
        Assert.Equal(10f, Camera.main.transform.localEulerAngles.x, 2);

        FPSCharControlerPlayer fps = Found<FPSCharControlerPlayer>();
        play.Run("hold LeftControl");
        Assert.False(fps._crouchplayer);
        play.Run("release LeftControl", "hold C");
        // With CrouchCtrl on, LeftControl no longer crouches and C does.
        Assert.True(fps._crouchplayer);

        play.Run("call All MENU ExitGame");
        new Play(dataPath: play.DataPath);
        // ExitGame in the level saves the settings. Constructing the new host alone must load the
        // invert setting into CameraFPS's static field.
        Assert.True(CameraFPS._invetmouse); // the saved invert reaches the camera at the next start
    }

    [Fact]
    public void PauseStopsTimeMutesAndFreezesAndResumingRestores()
    {
        Play play = new Play();
        AudioMixer mixer = Found<MenuGlav>()._mastmixer;
        play.Run(Continue, "wait 3");

        string paused = play.Run("key Escape", "wait 1", "call All MENU HelpMenus", "show");
        Assert.Contains("(stopped)", paused);
        Assert.Contains("(frozen)", paused);
        Assert.Contains("[PAUSE_Convas]", paused);
        Assert.Contains("[HELPconvas]", paused);
        float time = Time.time;
        // Pausing mutes both mixer groups at -80 dB and stops time.
        Assert.True(mixer.GetFloat("MusikVol", out float music) && music == -80);
        Assert.True(mixer.GetFloat("SoundEffectVoll", out float sfx) && sfx == -80);

        Assert.DoesNotContain("[HELPconvas]", play.Run("call All MENU CloseHelpMenu", "show"));
        string back = play.Run("call All MENU Backmenu", "wait 1", "show");
        Assert.DoesNotContain("[PAUSE_Convas]", back);
        // Closing the help menu and going back hides the pause canvas, yet Time.time does not move
        // over the wait of 1 s, so time stays stopped.
        Assert.Equal(time, Time.time);

        string resumed = play.Run("call All MENU PauseoOnOff", "wait 1", "show");
        Assert.DoesNotContain("(stopped)", resumed);
        Assert.DoesNotContain("(frozen)", resumed);
        Assert.True(Time.time > time);
        Assert.True(mixer.GetFloat("MusikVol", out music) && music == 0);
        // Only PauseoOnOff lets time run again and brings both groups back to 0 dB.
        Assert.True(mixer.GetFloat("SoundEffectVoll", out sfx) && sfx == 0);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ExitGameQuitsAndSavesOnlyOutsideTheMenu(bool inLevel)
    {
        Play play = new Play();
        string file = Path.Combine(play.DataPath, "saves", "save.sv");
        if (inLevel) play.Run(Continue, "wait 3");
        // The save is deleted after entering the level, so only ExitGame can create it again, and
        // it does so only in the level.
        File.Delete(file);
        Assert.Contains("The game quit.", play.Run("call All MENU ExitGame"));
        Assert.Equal(inLevel, File.Exists(file));
    }

    [Fact]
    public void MainMenuAndTheFinalScenesEndMenuReturnToSceneZero()
    {
        Play play = new Play();
        string menu = play.Run(Continue, "wait 3", "key Escape", "call All MENU BackMainMenu", "wait 1", "show");
        Assert.Contains("scene 0 \"Start_Menu_level\"", menu);
        Assert.Contains("[START_MENU]", menu);
        Assert.DoesNotContain("[PAUSE_Convas]", menu);
        Assert.DoesNotContain("(stopped)", menu);

        // NextLevel goes straight to the Final scene, which shows its end menu and, 3 seconds
        // later, the game end panel.
        string final = play.Run(Continue, "wait 3", "call All MENU NextLevel", "wait 0.5", "show");
        Assert.Contains("scene 2 \"Final\"", final);
        Assert.Contains("[EndMenu]", final);
        Assert.Contains("Title: To be continued...", final);
        Assert.Contains("[GAME_END]", play.Run("wait 3", "show"));

        // StepMenu on the final menu returns to scene 0.
        Assert.Contains("scene 0 \"Start_Menu_level\"", play.Run("call FinalMenu StepMenu", "wait 0.5", "show"));
        Assert.DoesNotContain("Exception", play.Log);
    }
}
