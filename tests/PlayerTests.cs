// The player's jobs (J9..J17) from level 1, reached as a user does: new game, then continue.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests
{
    /// <summary>
    /// Looked up by tag on every access, so each helper reads the player of whichever scene is
    /// current; Fps and At go through it.
    /// </summary>
    static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
    static FPSCharControlerPlayer Fps { get { return Player.GetComponent<FPSCharControlerPlayer>(); } }
    static Vector3 At { get { return Player.transform.position; } }
    /// <summary>
    /// Unity reports this angle wrapped into 0..360, so looking up reads as 300 rather than -60.
    /// </summary>
    static float Pitch { get { return Camera.main.transform.localEulerAngles.x; } }

    /// <summary>Up the ladder on the tower's east face, then west across the top and off (a 6 m drop).</summary>
    const string ClimbAndWalkOff = "goto Ladder|axis Vertical 1|wait 4|axis Vertical 0";

    /// <summary>Ads removed as a paying user does: the store answers paid (a test's own call), then "Yes".</summary>
    static void RemoveAds(Play play)
    {
        UnityEngine.Purchasing.StoreController.answerPaid = true;
        play.Run("call All MENU BuyRemoveAds", "wait 0.1");
        Assert.True(AllScore._removeAds);
    }

    /// <summary>
    /// Splitting on '|' lets one constant, such as ClimbAndWalkOff, carry several host commands.
    /// </summary>
    static string Run(Play play, string commands) { return play.Run(commands.Split('|')); }

    [Fact]
    public void KeysAndMouseWalkRunJumpCrouchAndLook()
    {
        Play play = Play.Level();
        Assert.Contains("sound step", play.Run("axis Vertical 1", "wait 0.1", "show"));
        play.Run("wait 0.9");
        // The level starts the player at z -20. One second of walking puts it near -16, about 4
        // m/s.
        Assert.InRange(At.z, -16.1f, -15.9f);
        play.Run("hold Shift", "wait 1", "release Shift", "axis Vertical 0", "wait 0.1");
        // One more second with Shift held adds about 7 m, from -16 to near -8.8, so running is
        // faster than walking.
        Assert.InRange(At.z, -9f, -8.6f);

        play.Run("key Space", "wait 0.2");
        Assert.InRange(At.y, 1f, 2f);
        // Ctrl is held only after the jump has landed. Crouching lowers the controller to 0.7 and
        // the camera to 0.7..0.8, and releasing restores height 2.
        play.Run("wait 1", "hold Ctrl", "wait 0.5");
        Assert.True(Fps.ssit);
        Assert.Equal(0.7f, Player.GetComponent<CharacterController>().height);
        Assert.InRange(Camera.main.transform.localPosition.y, 0.7f, 0.8f);
        play.Run("release Ctrl", "wait 0.5");
        Assert.False(Fps.ssit);
        Assert.Equal(2f, Player.GetComponent<CharacterController>().height);

        play.Run("look Wardrobe");
        // Yaw near 270 means the player faces negative x.
        Assert.InRange(Player.transform.eulerAngles.y, 255f, 285f);
        play.Run("axis Mouse Y 100", "wait 0.02");
        Assert.Equal(300f, Pitch, 1);
        play.Run("set All MENU/HELPconvas/MouseInvert true", "wait 0.02");
        // After MouseInvert the pitch reads 75, below the horizon, instead of 300 above it.
        Assert.Equal(75f, Pitch, 1);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void TouchControlsMoveLookCrouchJumpRunAndLight()
    {
        Play play = Play.Level(touch: true);
        Assert.Contains("[JOYSTICK_can]", play.Show());
        // A 100-pixel upward drag works as forward input. One second of it covers the same 4 m as
        // the keys.
        play.Run("touch Fixed Joystick", "drag Fixed Joystick 0 100", "wait 1", "untouch Fixed Joystick", "wait 0.1");
        Assert.InRange(At.z, -16.1f, -15.8f);
        play.Run("touch TochFild", "drag TochFild 40 0", "untouch TochFild");
        // A 40-pixel drag to the right on the look field turns the yaw into 5..90.
        Assert.InRange(Player.transform.eulerAngles.y, 5f, 90f);

        play.Run("call All MENU Sitdown", "wait 0.5");
        Assert.True(Fps.ssit);
        // Sitdown is a toggle. The screen offers StandUp while crouched and Sitdown while
        // standing.
        Assert.Contains("(StandUp)", play.Show());
        play.Run("call All MENU Sitdown", "wait 0.5");
        Assert.False(Fps.ssit);
        Assert.Contains("(Sitdown)", play.Show());
        play.Run("call All MENU PushJump", "wait 0.2");
        Assert.InRange(At.y, 1f, 2f);
        play.Run("call All MENU PushJump", "wait 1");
        // A second PushJump while still in the air still leaves the player on the floor (y 0) a
        // second later.
        Assert.Equal(0f, At.y, 2);

        play.Run("call All MENU RunGG");
        // The translucent red tint on RunGG marks running as on.
        Assert.Equal(new Color(1f, 0f, 0f, 0.3f), GameObject.Find("RunGG").GetComponent<Image>().color);
        float z = At.z;
        play.Run("look Wardrobe", "touch Fixed Joystick", "drag Fixed Joystick 0 100", "wait 1", "untouch Fixed Joystick");
        // The distance is measured from (0,0,z), which assumes x and y are still near 0. A
        // 6.5..7.5 m run in one second matches the roughly 7 m of keyboard running above.
        Assert.InRange(Vector3.Distance(At, new Vector3(0, 0, z)), 6.5f, 7.5f);

        // No flashlight yet: LightOn shows neither light icon; taken (Hand_Take), the button toggles it.
        string dark = play.Run("call All MENU LightOn", "show");
        Assert.DoesNotContain("(LightOn)", dark);
        Assert.DoesNotContain("(LightOff)", dark);
        // Touching and releasing Hand_Take picks up the flashlight, as key E does on the keyboard.
        play.Run("goto FlashlightItem", "touch Hand_Take", "untouch Hand_Take", "wait 0.1");
        Assert.Contains("(LightOff)", play.Show());
        string on = play.Run("call All MENU LightOn", "wait 0.1", "show", "list");
        Assert.Contains("(LightOn)", on);
        // "list" prints object paths. Camera/Flashlight appears only while the light is on.
        Assert.Contains("Camera/Flashlight", on);

        play.Run("touch FkeyButton");
        Assert.True(GameObject.Find("FkeyButton").GetComponent<FkeyButton>()._fkeyPress);
        // Beside the wardrobe, one PushButm call hides the player (frozen). A second call gives
        // back the joystick canvas.
        Assert.Contains("(frozen)", play.Run("goto Wardrobe", "call HIDE_Button PushButm", "show"));
        Assert.Contains("[JOYSTICK_can]", play.Run("call HIDE_Button PushButm", "show"));
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void VerticalInputClimbsTheLadder()
    {
        Play play = Play.Level();
        play.Run("goto Ladder", "axis Vertical 1", "wait 1");
        Assert.True(Fps._lestnicaVert);
        // _lestnicaVert is set while on the ladder. One second of climbing puts y between 3 and 5.
        Assert.InRange(At.y, 3f, 5f);
        play.Run("wait 1.2", "axis Vertical 0", "wait 0.5");
        Assert.False(Fps._lestnicaVert);
        Assert.Equal(6f, At.y, 2);
        // After 2.2 s in all and a stop, the player has left the ladder and stands on the tower
        // top at y 6, with x between -34 and -30.
        Assert.InRange(At.x, -34f, -30f);
    }

    [Fact]
    public void AFallFromTheTowerTakesALifeAndTheAdCountsDownBeforeTheRevival()
    {
        Play play = Play.Level();
        // Four seconds of forward input climb the ladder and carry on west off the top, a 6 m
        // drop.
        Run(play, ClimbAndWalkOff);
        string dead = play.Show();
        // The drop costs one of three lives. The player is frozen, the screen fades dark and the
        // death sound plays.
        Assert.Contains("health 2", dead);
        Assert.Contains("(frozen)", dead);
        Assert.Contains("(FadeImag dark)", dead);
        Assert.Contains("sound playerDeath", dead);

        // 2 s later the level hands over to ADStart.Condition; offline, AdsMy counts down 5 s.
        string ad = play.Run("wait 3", "show");
        // By 3 s after the death the ad countdown reads 3, with the picture up and the player
        // still frozen.
        Assert.Contains("AdsMyTime: 3", ad);
        Assert.Contains("(Picture)", ad);
        Assert.Contains("(frozen)", ad);

        string back = play.Run("wait 4", "show");
        // Seven seconds after the death the player is back at the level start, unfrozen and
        // unfaded. GreyHeart3 marks the lost life.
        Assert.Contains("player (0.00, 0.00, -20.00)", back);
        Assert.DoesNotContain("(frozen)", back);
        Assert.DoesNotContain("AdsMyTime", back);
        Assert.Contains("(FadeImag clear)", back);
        Assert.Contains("(GreyHeart3)", back);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void AtTheLastLifeAFallOverSixSecondsEndsTheGameAndRestartRestoresTheLevel()
    {
        Play play = Play.Level();
        // The health is set directly, so this fall is the last life.
        AllScore.CurentPlayerHelth = 1;
        // Beside the tower, then west off the floor's edge (x -40), reached after about 3 s.
        play.Run("goto Ladder", "axis Horizontal 1", "wait 1", "axis Horizontal 0", "axis Vertical 1", "wait 3.1");
        // The player is past the floor edge and below floor level, already falling.
        Assert.True(At.x < -40.4f && At.y < 0);
        play.Run("wait 5.8");
        // The player is still alive 5.8 s after the check and dead 0.3 s later. That brackets the
        // fall timer.
        Assert.False(FPSCharControlerPlayer._playerdead);
        play.Run("wait 0.3", "axis Vertical 0");
        Assert.True(FPSCharControlerPlayer._playerdead);
        Assert.Equal(0, AllScore.CurentPlayerHelth);

        string over = play.Run("wait 8", "show");
        // Eight seconds later the game-over canvas is up and the game is stopped.
        Assert.Contains("[GAME_OVER]", over);
        Assert.Contains("(stopped)", over);
        string again = play.Run("call All MENU MRestGame", "wait 3", "show");
        Assert.DoesNotContain("[GAME_OVER]", again);
        // MRestGame brings back three full hearts, x near 0 and an unfrozen player.
        Assert.Contains("(Heart3)", again);
        Assert.InRange(At.x, -0.1f, 0f);
        Assert.DoesNotContain("(frozen)", again);
    }

    [Theory]
    [InlineData(5.5f, 2)]
    [InlineData(6.5f, 3)]
    public void ADropCountsOnlyAboveDamegHold(float damegHold, int health)
    {
        Play play = Play.Level();
        Fps.DamegHold = damegHold;
        Run(play, ClimbAndWalkOff);
        Assert.Equal(health, AllScore.CurentPlayerHelth);
        // _playerdead is true exactly when the drop cost a life.
        Assert.Equal(health < 3, FPSCharControlerPlayer._playerdead);
    }

    [Fact]
    public void HealthPickupsAddUpToThreeAndTheFirstAidKitOffersAnAd()
    {
        Play play = Play.Level();
        AllScore.CurentPlayerHelth = 1;
        string low = play.Run("wait 0.1", "show");
        Assert.Contains("(GreyHeart2)", low);
        Assert.Contains("HelthText: 1", low);
        // At one life the second heart is grey, the text reads 1 and the first-aid light shows.
        Assert.Contains("(FirstAidLight)", low);

        // The crystal refills from 1 to 3 and is used up; the item adds one.
        play.Run("goto HealthCrystal", "axis Vertical 1", "wait 0.3", "axis Vertical 0", "wait 0.3");
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Null(GameObject.Find("HealthCrystal"));
        // At full health the first-aid light hint goes away.
        Assert.DoesNotContain("(FirstAidLight)", play.Show());
        AllScore.CurentPlayerHelth = 2;
        // The item needs key E. It adds one (2 to 3) and is destroyed.
        play.Run("goto HealthItem", "key E", "wait 0.5");
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.Null(GameObject.Find("HealthItem"));

        AllScore.CurentPlayerHelth = 2;
        // The kit offers an ad instead of healing. Once ads are removed, the same E heals to 3.
        Assert.Contains("Offer: View ads", play.Run("goto FirstAidKit", "key E", "show"));
        RemoveAds(play);
        play.Run("key E");
        Assert.Equal(3, AllScore.CurentPlayerHelth);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void AtFullHealthNoPickupAddsAndTheyShowInfo41()
    {
        Play play = Play.Level();
        string full = play.Run("goto HealthItem", "key E", "show");
        Assert.Contains("InformText: You have the maximum number of health crystal", full);
        Assert.Contains("sound healthFull", full);
        // At full health the item stays in the scene, with an info text and the healthFull sound.
        Assert.NotNull(GameObject.Find("HealthItem"));
        play.Run("goto HealthCrystal", "axis Vertical 1", "wait 0.3", "axis Vertical 0", "wait 0.3");
        // At full health, walking into the crystal leaves it in place.
        Assert.NotNull(GameObject.Find("HealthCrystal"));
        RemoveAds(play);
        string kit = play.Run("wait 4", "goto FirstAidKit", "key E", "show");
        // At full health the kit too answers with the maximum message and does not change the
        // health.
        Assert.Contains("InformText: You have the maximum", kit);
        Assert.Equal(3, AllScore.CurentPlayerHelth);
    }

    [Fact]
    public void TheFlashlightWorksOnlyOnceTakenAndItsRayHurtsAnEnemy()
    {
        Play play = Play.Level();
        // Without the flashlight, RMB turns no light on.
        Assert.DoesNotContain("Camera/Flashlight", play.Run("key RMB", "list"));

        play.Run("goto FlashlightItem", "key E");
        Assert.Equal(1, AllScore.Fanaric);
        Assert.Contains("Camera/Flashlight", play.Run("list"));
        // Taking the flashlight lights it and sets Fanaric to 1. RMB then switches it off.
        Assert.DoesNotContain("Camera/Flashlight", play.Run("key RMB", "list"));

        GameObject ghost = Scenes.At("Ghost", null, At + new Vector3(0, 1.5f, 5), "Enemy");
        Scenes.Box(ghost, Vector3.one);
        Hurt hurt = ghost.AddComponent<Hurt>();
        play.Run("look Ghost", "wait 0.2");
        // The light is off after the RMB above, so looking at the ghost does no harm.
        Assert.Equal(0, hurt.hits);
        play.Run("key RMB", "wait 0.2");
        // With the light on again, the ray hits more than 5 times in 0.2 s, so damage repeats
        // while it stays on the enemy.
        Assert.True(hurt.hits > 5);
    }

    /// <summary>
    /// Counts TakeDamage calls instead of applying damage, so the test can read how often the ray
    /// hit.
    /// </summary>
    class Hurt : enemHealth
    {
        public int hits;
        public override void TakeDamage() { hits++; }
    }

    [Fact]
    public void InTheWardrobeHHidesAndGetsOutAgain()
    {
        Play play = Play.Level();
        // GameObject.Find only finds active objects. The camera's object stays active, and the
        // test checks the Camera component's enabled flag.
        Camera wardrobe = GameObject.Find("WardrobeCamera").GetComponent<Camera>();
        play.Run("goto Wardrobe", "wait 0.1");
        // HIDE_Button exists only while the player is in the wardrobe's trigger.
        Assert.NotNull(GameObject.Find("HIDE_Button"));

        string hidden = play.Run("key H", "show");
        Assert.Contains("(frozen)", hidden);
        Assert.DoesNotContain("(Crosshair)", hidden);
        // Hiding freezes the player, hides the crosshair and switches to the wardrobe camera.
        Assert.True(wardrobe.enabled);

        // The player's collider is off while hidden, yet the wardrobe is kept: H gets out.
        string back = play.Run("wait 1", "key H", "show");
        Assert.DoesNotContain("(frozen)", back);
        Assert.Contains("(Crosshair)", back);
        // This is a keyboard game, so leaving the wardrobe brings back no joystick canvas.
        Assert.DoesNotContain("[JOYSTICK_can]", back);
        Assert.False(wardrobe.enabled);

        // Out of its trigger the wardrobe is left: H does nothing.
        play.Run("axis Vertical -1", "wait 1", "axis Vertical 0");
        Assert.Null(GameObject.Find("HIDE_Button"));
        Assert.DoesNotContain("(frozen)", play.Run("key H", "show"));
        // One second of walking backward leaves the trigger. HIDE_Button is destroyed and H no
        // longer hides.
        Assert.False(wardrobe.enabled);
    }

    [Fact]
    public void TheCrateIsPushedAndTheBoxCarriedAndThrown()
    {
        Play play = Play.Level();
        GameObject crate = GameObject.Find("Crate"), box = GameObject.Find("Box");
        Vector3 was = crate.transform.position;
        play.Run("goto Box", "goto Crate", "axis Vertical 1", "wait 1");
        // _pushOk is set while the player walks into the crate.
        Assert.True(Player.GetComponent<PushObj>()._pushOk);
        play.Run("axis Vertical 0", "wait 1");
        Vector3 pushed = crate.transform.position;
        Assert.InRange(Vector3.Distance(was, pushed), 1.5f, 4f);
        play.Run("wait 1");
        // The exact equality shows the crate stops as soon as the player does, without sliding.
        Assert.Equal(pushed, crate.transform.position);

        play.Run("goto Box", "key F", "wait 0.5");
        Assert.True(Player.GetComponent<DragDropObjects>().Grab);
        Transform hold = GameObject.Find("HoldPoint").transform;
        // F grabs the box and holds it within 0.2 m of HoldPoint, and it stays there while walking
        // and turning.
        Assert.InRange(Vector3.Distance(box.transform.position, hold.position), 0, 0.2f);
        play.Run("axis Vertical 1", "wait 1", "axis Vertical 0", "look HealthCrystal", "wait 0.3");
        Assert.InRange(Vector3.Distance(box.transform.position, hold.position), 0, 0.2f);

        play.Run("key F", "wait 3");
        Assert.False(Player.GetComponent<DragDropObjects>().Grab);
        Assert.Equal(0.3f, box.transform.position.y, 2);
        // A second F throws the box. Three seconds later it rests on the floor at y 0.3, between 5
        // and 20 m from the player.
        Assert.InRange(Vector3.Distance(box.transform.position, At), 5f, 20f);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void StandingUpNeedsRoomAbove()
    {
        Play play = Play.Level();
        // With CrouchCtrl set, C is held to crouch. Walking 0.3 s puts the player under the table
        // at x near -24.
        play.Run("set All MENU/HELPconvas/CrouchCtrl true", "goto Crate", "goto Table", "hold C", "axis Vertical 1", "wait 0.3", "axis Vertical 0");
        Assert.InRange(At.x, -24.5f, -23.5f);
        play.Run("release C", "wait 0.5");
        // Released under the table, the player stays crouched because there is no room above.
        Assert.True(Fps.ssit);
        play.Run("axis Vertical 1", "wait 0.5", "axis Vertical 0", "wait 0.5");
        Assert.False(Fps.ssit);
        Assert.True(At.x > -23, "walked out on the far side of the table");
        // Walking out past x -23 lets the player stand up on its own, back to height 2.
        Assert.Equal(2f, Player.GetComponent<CharacterController>().height);
    }

    [Fact]
    public void HintsShowTheHandWithTheItemsNameTheFKeyOrTheCrosshair()
    {
        Play play = Play.Level();
        Assert.Contains("(Crosshair)", play.Show());
        // Away from any item the crosshair shows and the hand image does not.
        Assert.DoesNotContain("handActiveRawImage", play.Show());
        string item = play.Run("goto HealthItem", "wait 0.1", "show");
        Assert.Contains("(HandActive)", item);
        Assert.Contains("Text_Info: health crystal", item);
        // Near an item the hand and its name replace the crosshair.
        Assert.DoesNotContain("(Crosshair)", item);
        // RuSel switches the language, and the same hint shows the Russian name.
        Assert.Contains("Text_Info: Кристалл воскрешения", play.Run("call All MENU RuSel", "wait 0.1", "show"));

        string box = play.Run("goto Box", "wait 0.1", "show");
        Assert.Contains("(FKey)", box);
        Assert.DoesNotContain("Text_Info", box);
        // A carriable box shows the F key hint with no name text.
        Assert.DoesNotContain("(Crosshair)", box);

        // On touch the Hand_Take button is the hint; it takes the box, Hand_off throws it.
        Play touch = Play.Level(touch: true);
        string take = touch.Run("goto Box", "wait 0.1", "show");
        Assert.Contains("(Hand_Take)", take);
        // On touch the crosshair stays up beside Hand_Take.
        Assert.Contains("(Crosshair)", take);
        string carry = touch.Run("touch Hand_Take", "untouch Hand_Take", "wait 0.2", "show");
        Assert.Contains("(Hand_off)", carry);
        Assert.True(Player.GetComponent<DragDropObjects>().Grab);
        touch.Run("touch Hand_off", "untouch Hand_off");
        Assert.False(Player.GetComponent<DragDropObjects>().Grab);
    }
}
