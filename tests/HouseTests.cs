// The house of level 1 (jobs J18 to J23, J26, J27) as a new user runs it: new game, continue, then
// goto / look / key E and F / SelectActive through the host.
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class HouseTests
{
    static GameObject Go(string path) { return GameObject.Find(path); }
    /// <summary>
    /// GameObject.Find returns only active objects, so a null from Go means the object was either
    /// destroyed or deactivated.
    /// </summary>
    static bool Anim(string path, string name) { return Go(path).GetComponent<Animator>().GetBool(name); }
    /// <summary>The keys held, as `show` prints them.</summary>
    static string Keys(string shown) { return Regex.Match(shown, "keys (.*)").Groups[1].Value.Trim(); }
    /// <summary>
    /// Each part is an object named Detal under a point of DetalZone, so its path is built from its
    /// parent's name.
    /// </summary>
    static string PartPath(GameObject part) { return "DetalZone/" + part.transform.parent.name + "/Detal"; }

    /// <summary>Picks a part up and drops it into the box; the box's opening is at eye level.</summary>
    static string CarryPart(Play play, GameObject part)
    {
        // The first F picks the part up and the second drops it into ClockBox. The wait of 1 s
        // lets it fall in before show is read.
        return play.Run("goto " + PartPath(part), "wait 0.1", "key F", "goto ClockBox", "wait 0.1", "key F", "wait 1", "show");
    }

    [Fact]
    public void KeysOpenTheirDoorsButtonAndLeverGiveKeysCabinetsTurnAndSlide()
    {
        Play play = Play.Level();
        Assert.Equal("2", Keys(play.Run("goto KeyDoorKey", "key E", "show")));
        // Taking the key removes it from the scene.
        Assert.Null(Go("KeyDoorKey"));
        play.Run("goto Door2", "key E");
        Assert.True(Anim("Door2", "OpenClose"));

        play.Run("goto CabinetDoor", "key E", "wait 0.5");
        // Without key 3 the cabinet stays shut. The third argument of Assert.Equal rounds both
        // angles to one decimal place.
        Assert.Equal(0, Go("CabinetDoor").transform.eulerAngles.y, 1);
        Assert.Equal("2,3", Keys(play.Run("goto KeyButton", "key E", "show")));
        Assert.Contains("sound doorOpen (CabinetDoor)", play.Run("goto CabinetDoor", "key E", "wait 0.2", "show"));
        play.Run("wait 0.3");
        // With key 3 the cabinet swings to 91 degrees within 0.5 s.
        Assert.Equal(91, Go("CabinetDoor").transform.eulerAngles.y, 1);

        Vector3 drawer = Go("Drawer").transform.position;
        play.Run("goto Drawer", "key E", "wait 0.5");
        // The drawer slides 0.56 m along z.
        Assert.Equal(0.56f, Go("Drawer").transform.position.z - drawer.z, 2);
        // The sound point heard by enemies is the drawer's position before it slid.
        Assert.Equal(drawer, Object.FindObjectOfType<ListenSaund>()._positionSuain);

        Assert.Equal("2,3,4", Keys(play.Run("goto Lever", "key E", "show")));
        Assert.True(Anim("Lever", "ActiveAnimOn"));

        // A cabinet door with no AudioSource opens and closes all the same.
        GameObject silent = Scenes.At("SilentDoor", null, new Vector3(0, 1, -12));
        Scenes.Box(silent, new Vector3(0.8f, 1.6f, 0.1f));
        silent.AddComponent<SkaffDoorOpen>()._door = true;
        play.Run("goto SilentDoor", "key E", "wait 0.5");
        Assert.Equal(91, silent.transform.eulerAngles.y, 1);
        // A second E closes the door again.
        play.Run("key E", "wait 0.5");
        Assert.Equal(0, silent.transform.eulerAngles.y, 1);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void AHeldTakeButtonActsOnceOnADoorASwitchAnEventAndAHealthItem()
    {
        // touch: true runs the level with on-screen controls. Holding Hand_Take for 0.3 s spans
        // many frames, yet each target must act once only.
        Play play = Play.Level(touch: true);
        string[] hold = { "touch Hand_Take", "wait 0.3", "untouch Hand_Take" };
        play.Run("goto DoorKey1");
        play.Run(hold);
        play.Run("goto LockedDoor");
        play.Run(hold);
        // A single action: the door opened and did not open and then close again.
        Assert.True(Anim("LockedDoor", "OpenClose"));
        play.Run("goto ElShit");
        play.Run(hold);
        // Key 1 comes from DoorKey1 and key 5 from the switch. The switch turned on once and not
        // on and off.
        Assert.Equal("1,5", Keys(play.Show()));
        Assert.True(Anim("ElShit", "on_vkl"));
        play.Run("goto Radio");
        play.Run(hold);
        // The radio song is started exactly once.
        Assert.Single(Regex.Matches(play.Show(), "sound radioSong"));
        AllScore.CurentPlayerHelth = 1;
        play.Run("goto HealthItem");
        play.Run(hold);
        // Health rises by one step only, from 1 to 2.
        Assert.Equal(2, AllScore.CurentPlayerHelth);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LockedDoorShowsTheLockAndOpensOnlyWithItsKey(bool withKey)
    {
        Play play = Play.Level();
        if (withKey) Assert.Equal("1", Keys(play.Run("goto DoorKey1", "key E", "wait 0.5", "show")));
        string look = play.Run("goto LockedDoor", "wait 0.1", "show");
        // The help text shows either way. The lock mark shows only without the key, and the hand
        // mark only with it.
        Assert.Contains("Text_Help: Need A Key!", look);
        Assert.Equal(!withKey, look.Contains("(Lock)"));
        Assert.Equal(withKey, look.Contains("(HandActive)"));
        Assert.Equal(withKey, play.Run("key E", "show").Contains("sound doorOpen (LockedDoor)"));
        Assert.Equal(withKey, Anim("LockedDoor", "OpenClose"));
    }

    [Fact]
    public void SwitchPowersTheElectricLock()
    {
        Play play = Play.Level();
        Assert.Contains("(ElectricLock)", play.Run("goto ElectricCabinet", "key E", "wait 0.3", "show"));
        // Unpowered, the cabinet shows the ElectricLock mark and does not turn.
        Assert.Equal(0, Go("ElectricCabinet").transform.eulerAngles.y, 1);

        string on = play.Run("goto ElShit", "key E", "show");
        // Turning the switch on adds key 5.
        Assert.Equal("5", Keys(on));
        Assert.Contains("sound switch (ElShit)", on);
        Assert.True(Anim("ElShit", "on_vkl"));
        string open = play.Run("goto ElectricCabinet", "key E", "wait 0.5", "show");
        Assert.DoesNotContain("(ElectricLock)", open);
        Assert.Equal(91, Go("ElectricCabinet").transform.eulerAngles.y, 1);

        // A second press turns the switch off and takes key 5 away again.
        Assert.Equal("", Keys(play.Run("goto ElShit", "key E", "show")));
        Assert.False(Anim("ElShit", "on_vkl"));
    }

    [Fact]
    public void InventoryPicksSelectsOpensThePadlockPlacesTheValveAndDrops()
    {
        Play play = Play.Level();
        Assert.Contains("InfPredmetName: Valve", play.Run("goto Valve", "wait 0.1", "show"));
        string valve = play.Run("key F", "show");
        Assert.Contains("(Slot0 ValveIcon)", valve);
        // After each pickup, keys shows only the key of the newest item: 6 for the valve, then 7
        // for the nail puller.
        Assert.Equal("6", Keys(valve));
        string puller = play.Run("goto NailPuller", "key F", "show");
        Assert.Contains("(Slot1 NailPullerIcon)", puller);
        Assert.Equal("7", Keys(puller));

        play.Run("goto Padlock", "key E", "wait 1");
        Assert.False(Go("Padlock").GetComponent<Collider>().enabled);
        // The padlock's collider goes off and its body falls below 0.5 m.
        Assert.True(Go("PadlockBody").transform.position.y < 0.5f);

        const string select = "call All MENU/QEST_TEXT/All_PANEL/Inventar_panel SelectActive 0";
        // SelectActive 0 toggles slot 0. Selected, it shows the valve's key 6; selected again, it
        // shows none.
        Assert.Equal("6", Keys(play.Run(select, "show")));
        Assert.Equal("", Keys(play.Run(select, "show")));
        Assert.Equal("6", Keys(play.Run(select, "show")));

        string placed = play.Run("goto ValveSocket", "key E", "wait 1.5", "show");
        Assert.Contains("(Slot0 EmptySlot)", placed);
        Assert.Contains("sound gateOpen (Gate)", placed);
        Assert.True(Anim("Gate", "DoorOpen"));
        Assert.NotNull(Go("ValveSocket/ValveFixed"));
        // Placing the valve empties slot 0, opens the gate, leaves a fixed valve under the socket
        // and turns off the socket's collider, so it cannot be used twice.
        Assert.False(Go("ValveSocket").GetComponent<Collider>().enabled);

        string dropped = play.Run("goto ClockBox", "wait 0.1", "key F", "wait 1", "show");
        Assert.Contains("(Slot1 EmptySlot)", dropped);
        Assert.Equal("", Keys(dropped));
        // F at ClockBox drops the nail puller from slot 1 to the floor, and no key is left.
        Assert.True(Go("NailPuller").transform.position.y < 0.5f);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Theory]
    [InlineData("Fuse", "Inventory is full")]
    [InlineData("Shelf", "No place to drop the item")]
    public void FullInventoryAndBlockedPlaceRefuseWithTheirInfo(string target, string info)
    {
        Play play = Play.Level();
        // The three pickups fill slots 0 to 2.
        play.Run("goto Valve", "key F", "goto ToyFigurine", "key F", "goto NailPuller", "key F");
        string refused = play.Run("goto " + target, "wait 0.1", "key F", "show");
        Assert.Contains("InformText: " + info, refused);
        Assert.Contains("(Slot2 NailPullerIcon)", refused);
        // In both rows the nail puller stays in slot 2 and the fuse stays in the scene.
        Assert.NotNull(Go("Fuse"));
    }

    [Fact]
    public void PartsCarriedToTheBoxEndTheLevelThenTheGame()
    {
        Play play = Play.Level();
        string start = play.Show();
        Assert.Contains("PartsCount: 0/2", start);
        Assert.Contains("Hour: <color=orange>1</color>", start);
        // InfoDetaleOnLevel counts the parts still missing, here 2, the same as the number of
        // KeyNight objects.
        Assert.Equal(2, Object.FindObjectOfType<InfoDetaleOnLevel>()._infoDetalOnLev);
        GameObject[] parts = GameObject.FindGameObjectsWithTag("KeyNight");
        Assert.Equal(2, parts.Length);

        string near = play.Run("goto " + PartPath(parts[0]), "wait 0.1", "show");
        Assert.Contains("(Detal_ImajKompas)", near);
        Assert.Contains("InfPredmetName: Watch Detail", near);
        string one = CarryPart(play, parts[0]);
        Assert.Contains("PartsCount: 1/2", one);
        Assert.Contains("sound partIn (ClockBox)", one);
        Assert.True(Go("ClockBox/Flash").GetComponent<ParticleSystem>().isPlaying);
        // After the first part the counter reads 1/2, the box flashes and one part is still
        // missing.
        Assert.Equal(1, Object.FindObjectOfType<InfoDetaleOnLevel>()._infoDetalOnLev);

        string two = CarryPart(play, parts[1]);
        Assert.Contains("PartsCount: 2/2", two);
        Assert.Contains("(FadeImag dark)", two);
        Assert.Contains("scene 2 \"Final\"", play.Run("wait 2", "show"));
        // Reaching the Final scene resets the parts count to 0, and the save file records level 2.
        Assert.Equal(0, AllScore._leveldetaleGet);
        Assert.Contains("\"s_levelName\":2", File.ReadAllText(Path.Combine(play.DataPath, "saves", "save.sv")));
        string end = play.Run("wait 3", "show");
        // Three seconds later the game end panel shows.
        Assert.Contains("[GAME_END]", end);
        Assert.Contains("Title: END OF THE GAME!", end);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, false)]
    [InlineData(true, true)]
    public void PortalNeedsItsKeyAndAPart(bool part, bool key)
    {
        Play play = Play.Level();
        // The lever gives key 4; the portal row with the key runs it first.
        if (key) play.Run("goto Lever", "key E");
        if (part) CarryPart(play, GameObject.FindGameObjectsWithTag("KeyNight")[0]);
        string at = play.Run("goto Portal", "wait 0.1", "show");
        Assert.Equal(!part, at.Contains("InfDetalText: 0/1"));
        Assert.Equal(!key, at.Contains("InfKeyText: Need A Key!"));
        // The portal's sound plays only when both the key and a part are present.
        Assert.Equal(part && key, at.Contains("sound portal (Portal)"));

        play.Run("wait 1");
        Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
        // A working portal moves the player to PortalExit within 1 s and saves that position; the
        // z value 34 is checked in the save file.
        Assert.Equal(part && key, Vector3.Distance(player, Go("PortalExit").transform.position) < 0.1f);
        Assert.Equal(part && key, File.ReadAllText(Path.Combine(play.DataPath, "saves", "save.sv")).Contains("\"PlPosZ\":34"));
    }

    [Theory]
    [InlineData(false, true, "scene 2 \"Final\"")]
    [InlineData(false, false, "scene 1 \"Level_1\"")]
    [InlineData(true, true, "scene 1 \"Level_1\"")]
    public void TimerRunsOutToARestartUnlessAllPartsCameInTime(bool onlyRun, bool allParts, string scene)
    {
        Play play = new Play();
        // The difficulty is set to 1 before the new game starts.
        Object.FindObjectOfType<LevelDifficul>().TEST_deficult = 1;
        play.Run("call All MENU StartNEWGame", "wait 3", "call All MENU ContinNewGame", "wait 3");
        Assert.Contains("Timer_Text: 59:5", play.Show());
        ZadanieEchLevelNewVar level = Object.FindObjectOfType<ZadanieEchLevelNewVar>();
        level._onlyRun = onlyRun;
        if (allParts) level._DetalOnLevel = 0;
        // Each row sets how the run is judged and whether parts are missing, then sets _startTime
        // to 3590 so that the timer runs out within the 3-second wait.
        level._startTime = 3590;

        string after = play.Run("wait 3", "show");
        // Only a run that is not _onlyRun and has no parts left reaches the Final scene. Every
        // other row restarts Level_1.
        Assert.Contains(scene, after);
        Assert.Contains("Timer_Text: 59:5", after);
        // A new ZadanieEchLevelNewVar instance shows that the scene really loaded again, and the
        // timer text shows that it started over.
        Assert.NotSame(level, Object.FindObjectOfType<ZadanieEchLevelNewVar>());
    }

    [Fact]
    public void SaveZoneAndCheckpointSaveThePlayer()
    {
        Play play = Play.Level();
        play.Run("goto DoorKey1", "key E", "goto SaveZone", "key E");
        // E in SaveZone stores the player's current position as the save position.
        Assert.True(Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position, AllScore._playerSavesPosition) < 0.01f);

        Assert.Contains("InfKeyText: Game Saved", play.Run("goto Checkpoint", "wait 0.1", "show"));
        // The checkpoint saves its own fixed point rather than the player's position.
        Assert.True(Vector3.Distance(new Vector3(-15, 0.05f, 26), AllScore._playerSavesPosition) < 0.01f);
        Assert.DoesNotContain("Game Saved", play.Run("wait 3.5", "show"));
        // The message clears within 3.5 s and the checkpoint removes itself, so it saves only
        // once.
        Assert.Null(Go("Checkpoint"));

        // A restart from the checkpoint gives back the keys held there, each time.
        play.Run("goto KeyDoorKey", "key E");
        AllScore.LevelSaveResset();
        // Key 2, taken after the checkpoint, is gone after a restart, and only key 1 from the save
        // remains.
        Assert.Equal("1", Keys(play.Show()));
        play.Run("goto KeyButton", "key E");
        AllScore.LevelSaveResset();
        // A second restart again gives back just key 1, so each reset restores the checkpoint's
        // key set, not the one from the previous reset.
        Assert.Equal("1", Keys(play.Show()));
    }

    [Fact]
    public void TriggersAndEventsChangeTheHouse()
    {
        Play play = Play.Level();
        Assert.NotNull(Go("CeilingBoards"));
        play.Run("goto ActiveSobitieZone", "wait 0.1");
        // ActiveSobitieZone first removes Shadow. After the radio has played, the same zone brings
        // Shadow back and removes Toys instead.
        Assert.Null(Go("Shadow"));

        Assert.Contains("sound radioSong (Radio)", play.Run("goto Radio", "key E", "show"));
        Assert.NotNull(Go("RadioLight"));
        Assert.Null(Go("RadioDust"));
        play.Run("goto ActiveSobitieZone", "wait 0.1");
        Assert.NotNull(Go("Shadow"));
        Assert.Null(Go("Toys"));

        play.Run("goto Bookshelf", "key E", "wait 1");
        Assert.True(Go("Book0").transform.position.y < 0.5f);
        play.Run("wait 2.5");
        // The books fall within 1 s, and their colliders are off 2.5 s later.
        Assert.False(Go("Book0").GetComponent<Collider>().enabled);

        Assert.Contains("sound vaseDrop (Vase)", play.Run("goto ClockHand", "goto Vase", "key Mouse0", "wait 1", "show"));
        Assert.True(Go("Vase").transform.position.y < 0.5f);
        // The sound point enemies hear follows the vase to where it landed, matched on z to one
        // decimal place.
        Assert.Equal(Go("Vase").transform.position.z, Object.FindObjectOfType<ListenSaund>()._positionSuain.z, 1);

        play.Run("goto ActiveObjectZone", "wait 0.1");
        Assert.NotNull(Go("Apparition"));
        Assert.Null(Go("Candle"));
        play.Run("goto ActiveDeActiveZone", "wait 0.1");
        Assert.NotNull(Go("Apparition"));
        Assert.NotNull(Go("Whisper"));
        play.Run("goto ActiveLightZone", "wait 0.1");
        Assert.Null(Go("Whisper"));
        Assert.NotNull(Go("HallLight"));
        play.Run("goto LightLookZone", "wait 0.1");
        Assert.Null(Go("HallLight"));
        Assert.NotNull(Go("PortraitLight"));

        // Entering CurtainZone opens the curtain, removes its cloth and puts out PortraitLight.
        // Reaching the chandelier closes it again, brings the cloth back under Curtain and drops
        // the chandelier.
        Assert.Contains("sound curtainOpen (Curtain)", play.Run("goto CurtainZone", "wait 0.1", "show"));
        Assert.Null(Go("PortraitLight"));
        Assert.True(Anim("Curtain", "ActiveAnimOn"));
        Assert.Null(Go("CurtainCloth"));
        Assert.Contains("sound curtainClose (Curtain)", play.Run("goto Chandelier", "wait 0.1", "show"));
        Assert.False(Anim("Curtain", "ActiveAnimOn"));
        Assert.NotNull(Go("Curtain/CurtainCloth"));
        play.Run("wait 1");
        Assert.True(Go("Chandelier").transform.position.y < 0.5f);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void AmbienceFlickersBobsTurnsAndChimes()
    {
        Play play = new Play();
        play.Run("call All MENU StartNEWGame", "wait 3", "call All MENU ContinNewGame");
        // Right after continue the screen is still faded dark. Two seconds later it is clear and
        // the first chime has played.
        Assert.Contains("(FadeImag dark)", play.Run("wait 1", "show"));
        string level = play.Run("wait 2", "show");
        Assert.Contains("(FadeImag clear)", level);
        Assert.Contains("sound chime1 (LevelAudio)", level);
        Assert.Single(Object.FindObjectsOfType<MenuGlav>());
        // A single menu object and a single player after the scene load, so neither is duplicated.
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.True(Go("BrotherBody").GetComponent<Animator>().GetBool("slip"));

        int lit = 0;
        for (int i = 0; i < 200; i++)
        {
            play.Run("wait 0.02");
            if (Go("Lamp/LampLight") != null) lit++;
        }
        // 200 samples of 0.02 s cover 4 s. The lamp must be lit in at least 150 samples, and dark
        // in at least one.
        Assert.InRange(lit, 150, 199);

        Transform kristal = Go("Kristal").transform, owl = Go("Owl").transform, doll = Go("Doll").transform;
        Vector3 wasKristal = kristal.position;
        float wasHand = Go("ClockHand").transform.eulerAngles.y;
        play.Run("wait 0.2");
        Assert.NotEqual(wasKristal.y, kristal.position.y);
        // The crystal moves within 0.2 s and stays between 0.99 m and 1.52 m high.
        Assert.InRange(kristal.position.y, 0.99f, 1.52f);
        // The clock hand turns 20 degrees in 0.2 s. DeltaAngle keeps the difference correct across
        // the 360-degree wrap.
        Assert.Equal(20, Mathf.DeltaAngle(wasHand, Go("ClockHand").transform.eulerAngles.y), 1);
        Assert.True(Vector3.Angle(owl.forward, kristal.position - owl.position) < 1);
        Vector3 toPlayer = GameObject.FindGameObjectWithTag("Player").transform.position - doll.position;
        // The owl faces the crystal to within 1 degree, and the doll faces the player to within 10
        // degrees.
        Assert.True(Vector3.Angle(doll.forward, toPlayer) < 10);
    }
}
