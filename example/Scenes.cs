// The host's scenes, built in code as the editor's scene files would hold them: scene 0
// "Start_Menu_level" (the menu, the HUD and the player, kept across loads), the level scene(s) and
// the final scene. Inspector values are set as a designer would; missing art is a blank placeholder.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static partial class Scenes
{
    public const int Default = 0, IgnoreRaycast = 2, UI = 5, PlayerLayer = 8, DropDown = 9, PushLeer = 10, HeldItem = 28;
    /// <summary>
    /// Scene indices handed to Engine.RegisterScene below; MenuScene is 0, the scene the console
    /// host starts the game at.
    /// </summary>
    public const int MenuScene = 0, LevelScene = 1, FinalScene = 2;

    /// <summary>
    /// Builds nothing itself: it names the layers, then passes each scene's builder as a delegate
    /// for Engine to call.
    /// </summary>
    public static void Register(bool touch)
    {
        LayerMask.SetLayerName(Default, "Default");
        LayerMask.SetLayerName(IgnoreRaycast, "Ignore Raycast");
        LayerMask.SetLayerName(UI, "UI");
        LayerMask.SetLayerName(PlayerLayer, "Player");
        LayerMask.SetLayerName(DropDown, "DropDown");
        LayerMask.SetLayerName(PushLeer, "PushLeer");
        LayerMask.SetLayerName(HeldItem, "HeldItem");
        // The lambda captures touch, so every build of scene 0 gets the same desktop or touch
        // flag; the other two builders take no arguments and go as method groups.
        Engine.RegisterScene(MenuScene, "Start_Menu_level", () => BuildMenu(touch));
        Engine.RegisterScene(LevelScene, "Level_1", BuildLevel);
        Engine.RegisterScene(FinalScene, "Final", BuildFinal);
    }

    // ---- building blocks ----
    public static GameObject Obj(string name, Transform parent = null, string tag = null)
    {
        // Every other helper here creates its objects through this one.
        GameObject go = new GameObject(name);
        // With worldPositionStays false the new object keeps its identity local transform, so it
        // sits at the parent's origin until At or Local moves it.
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// The position is set after parenting and in world space, so a parented object lands at the
    /// given world point, not at an offset from its parent.
    /// </summary>
    public static GameObject At(string name, Transform parent, Vector3 position, string tag = null)
    {
        GameObject go = Obj(name, parent, tag);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// Each call adds another BoxCollider, so calling it twice on one object leaves two colliders;
    /// trigger false, the default, gives a solid box.
    /// </summary>
    public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// The Canvas goes on its own new child; shown false only disables the Canvas component, so the
    /// object and its children stay active.
    /// </summary>
    public static Canvas Panel(string name, Transform parent, bool shown = true)
    {
        Canvas c = Obj(name, parent).AddComponent<Canvas>();
        c.enabled = shown;
        return c;
    }

    /// <summary>
    /// A textId below zero, the default -1, adds no TextId and the label keeps the given text,
    /// which is empty by default; every label is put on the UI layer.
    /// </summary>
    public static Text Label(string name, Transform parent, int textId = -1, string text = "")
    {
        GameObject go = Obj(name, parent, null);
        go.layer = UI;
        Text t = go.AddComponent<Text>();
        t.text = text;
        if (textId >= 0) go.AddComponent<TextId>().texNomber = textId;
        return t;
    }

    /// <summary>
    /// The sprite is a Blank named after the icon, so each icon has its own placeholder until a
    /// caller replaces it, as the inventory slots do.
    /// </summary>
    public static Image Icon(string name, Transform parent, bool shown = true)
    {
        GameObject go = Obj(name, parent);
        go.layer = UI;
        Image i = go.AddComponent<Image>();
        i.sprite = Blank(name);
        i.enabled = shown;
        return i;
    }

    /// <summary>A blank placeholder for the missing art.</summary>
    public static Sprite Blank(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// Mono at 44100 Hz, with the sample count truncated to an int: 0.3 s gives 13230 samples and 2
    /// s gives 88200.
    /// </summary>
    public static AudioClip Clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false); }

    /// <summary>
    /// Unlike At, the position is relative to the parent; the player's camera uses it to sit 1.7
    /// above the player's origin.
    /// </summary>
    public static GameObject Local(string name, Transform parent, Vector3 localPosition)
    {
        GameObject go = Obj(name, parent);
        go.transform.localPosition = localPosition;
        return go;
    }

    // ---- scene 0: the menu and what the levels keep ----
    static void BuildMenu(bool touch)
    {
        // A box 1 high centred at y -0.5 spans -1 to 0, so the walkable top is y 0, where the
        // player stands.
        Box(At("Floor", null, new Vector3(0, -0.5f, 0)), new Vector3(20, 1, 20));

        // All MENU: the menu controller, the text tables, ads and store, and the canvases.
        GameObject menuRoot = Obj("All MENU");
        Transform menu = menuRoot.transform;
        menuRoot.AddComponent<DontDestroyMenu>();
        menuRoot.AddComponent<TextRU>();
        menuRoot.AddComponent<TextUS>();
        menuRoot.AddComponent<TextDE>();
        menuRoot.AddComponent<TextFR>();
        menuRoot.AddComponent<TextES>();
        menuRoot.AddComponent<Leng_select>();
        MenuGlav glav = menuRoot.AddComponent<MenuGlav>();
        // Set to the opposite of touch, so it is true for a desktop run and false with --touch.
        glav._androiOff = !touch;
        glav._cursorOff = true;
        glav._mastmixer = new AudioMixer { name = "MasterMixer" };
        JoystikMenu joyMenu = menuRoot.AddComponent<JoystikMenu>();
        ADSmanager ads = menuRoot.AddComponent<ADSmanager>();
        AdsMy adsMy = menuRoot.AddComponent<AdsMy>();
        menuRoot.AddComponent<ADStart>();
        menuRoot.AddComponent<ADSCheckPurchese>();
        menuRoot.AddComponent<PurchaseManager>();
        menuRoot.AddComponent<CursorEneble>();
        ActivHand hand = menuRoot.AddComponent<ActivHand>();

        Canvas quest = Panel("QEST_TEXT", menu);
        // The in-game HUD is kept under All_PANEL inside the QEST_TEXT canvas.
        Transform hud = Obj("All_PANEL", quest.transform).transform;
        Label("Timer_Text", hud);
        Label("QText", hud);
        Label("Text_Info", hud).gameObject.AddComponent<PredmetInfo>();
        Label("Text_Help", hud).gameObject.AddComponent<HelpTextInfo>();
        Label("Hour", hud).gameObject.AddComponent<LevelScoreTime>();
        Label("InfPredmetName", Obj("InfPredmetNamePanel", hud).transform);
        GameObject inventory = Obj("Inventar_panel", hud);
        // _bagrauntspr has to be assigned before the loop below reads it back.
        inventory.AddComponent<InventaryPanel>()._bagrauntspr = Blank("EmptySlot");
        // Each of the three slots has its own Blank sprite replaced by the one EmptySlot sprite
        // shared through InventaryPanel.
        for (int i = 0; i < 3; i++) Icon("Slot" + i, inventory.transform).sprite = inventory.GetComponent<InventaryPanel>()._bagrauntspr;
        Icon("Detal_ImajKompas", hud);
        Obj("handActiveRawImage", hud).AddComponent<RawImage>();
        // ActivHand is given the icons' GameObjects rather than their Image components.
        hand._handActive = Icon("HandActive", hud).gameObject;
        hand._zamok = Icon("Lock", hud).gameObject;
        hand._Pricel = Icon("Crosshair", hud).gameObject;
        hand._FKey = Icon("FKey", hud).gameObject;
        hand._zamokEL = Icon("ElectricLock", hud).gameObject;

        Canvas over = Panel("GAME_OVER", menu);
        // These labels start empty; their words come from the TextId number each one carries.
        Label("Title", over.transform, 26);
        Label("Restart", over.transform, 28);
        Label("MainMenu", over.transform, 8);
        Canvas end = Panel("GAME_END", menu);
        Label("Title", end.transform, 27);
        Label("Story", end.transform, 23);
        Canvas pause = Panel("PAUSE_Convas", menu);
        Label("Resume", pause.transform, 6);
        Label("Help", pause.transform, 5);
        Label("MainMenu", pause.transform, 8);
        Label("Exit", pause.transform, 7);

        Canvas help = Panel("HELPconvas", menu);
        Label("Title", help.transform, 12);
        Label("Controls", help.transform, 10);
        Label("SensitivityLabel", help.transform, 9);
        GameObject slider = Obj("SliderMouse", help.transform);
        slider.AddComponent<Slider>();
        slider.AddComponent<SlidMouse>();
        Label("MouseSpeedText", help.transform).gameObject.AddComponent<MoseSpeedText>();
        Label("InvertLabel", help.transform, 13);
        Toggle invert = Obj("MouseInvert", help.transform).AddComponent<Toggle>();
        // isOn is set before the listener is added, so setting it cannot call MouseInvert during
        // the build.
        invert.isOn = false;
        // The new toggle value is ignored; each change just calls MouseInvert.
        invert.onValueChanged.AddListener(on => glav.MouseInvert());
        glav._mouseinvertToggle = invert;
        Label("CrouchLabel", help.transform, 17);
        Toggle crouch = Obj("CrouchCtrl", help.transform).AddComponent<Toggle>();
        crouch.isOn = false;
        crouch.onValueChanged.AddListener(on => glav.CrouchCH());
        glav._croC = crouch;
        Label("LanguageLabel", help.transform, 20);
        GameObject lang = Obj("Language", help.transform);
        DropDaunLengSell langSell = lang.AddComponent<DropDaunLengSell>();
        // The Dropdown is created and stored in the script before the listener is added; the
        // chosen index is not passed on to DRmenuSell.
        langSell._dropd = lang.AddComponent<Dropdown>();
        langSell._dropd.onValueChanged.AddListener(v => langSell.DRmenuSell());
        Label("DifficultyLabel", help.transform, 37);
        GameObject diff = Obj("Difficulty", help.transform);
        LevelDifficul levelDiff = diff.AddComponent<LevelDifficul>();
        levelDiff._dropdDiff = diff.AddComponent<Dropdown>();
        // As with language, the difficulty index is ignored and DifficulSell is called on each
        // change.
        levelDiff._dropdDiff.onValueChanged.AddListener(v => levelDiff.DifficulSell());
        Label("Close", help.transform, 11);

        Canvas fade = Panel("FADE_CONVAS", menu);
        GameObject fadeImage = Obj("FadeImag", fade.transform);
        // Alpha 1 makes the fade image fully opaque black.
        fadeImage.AddComponent<RawImage>().color = new Color(0, 0, 0, 1);
        fadeImage.AddComponent<Animator>();
        fadeImage.AddComponent<Fading>();

        Canvas story = Panel("ZADANIE_Canvas", menu);
        Label("Story", story.transform, 15);
        Label("Continue", story.transform, 16);

        Canvas health = Panel("Helth", menu);
        PlayerHealthImage hearts = health.gameObject.AddComponent<PlayerHealthImage>();
        hearts.ImgLife1 = Icon("Heart1", health.transform).gameObject;
        hearts.ImgLife2 = Icon("Heart2", health.transform).gameObject;
        hearts.ImgLife3 = Icon("Heart3", health.transform).gameObject;
        hearts.GRpic1 = Icon("GreyHeart1", health.transform).gameObject;
        hearts.GRpic2 = Icon("GreyHeart2", health.transform).gameObject;
        hearts.GRpic3 = Icon("GreyHeart3", health.transform).gameObject;
        Label("HelthText", health.transform).gameObject.AddComponent<HelthText>();
        health.gameObject.AddComponent<AptecActive>()._aptekLight = Icon("FirstAidLight", health.transform).gameObject;

        Canvas info = Panel("INFoCanvas", menu);
        Label("InfKeyText", info.transform);
        Label("InfDetalText", info.transform);
        Icon("InfDetal_Imaj", info.transform);

        Canvas joystick = Panel("JOYSTICK_can", menu);
        Transform joy = joystick.transform;
        // These positions are world coordinates from At, not offsets within the canvas.
        At("Fixed Joystick", joy, new Vector3(150, 150, 0)).AddComponent<FixedJoystick>();
        At("TochFild", joy, new Vector3(700, 300, 0)).AddComponent<FixedTouchField>();
        Icon("Hand_Take", joy).gameObject.AddComponent<FixedButton>();
        Icon("Hand_off", joy).gameObject.AddComponent<FixedButton>();
        GameObject hide = Icon("HIDE_Button", joy).gameObject;
        hide.AddComponent<HideButtom>();
        Label("Text", hide.transform, 74);
        Icon("FkeyButton", joy).gameObject.AddComponent<FkeyButton>();
        // JoystikMenu receives Image components, where ActivHand above received GameObjects.
        joyMenu._boystay = Icon("Sitdown", joy);
        joyMenu._boycrouch = Icon("StandUp", joy);
        joyMenu._jumpButn = Icon("PushJump", joy);
        joyMenu._lightOn = Icon("LightOn", joy);
        joyMenu._lightOFF = Icon("LightOff", joy);
        joyMenu._RunButton = Icon("RunGG", joy);

        Canvas start = Panel("START_MENU", menu);
        Label("Title", start.transform, 14);
        Label("NewGame", start.transform, 3);
        Label("LoadGame", start.transform, 4);
        Label("Help", start.transform, 5);
        Label("Exit", start.transform, 7);
        glav._adRemoveButton = Label("AdsRemoveButton", start.transform, 33).gameObject;

        // The only canvas built hidden: its Canvas component starts disabled.
        Canvas adsRemove = Panel("AdsRemoveCanvas", menu, false);
        Label("Question", adsRemove.transform, 33);
        Label("Yes", adsRemove.transform, 38);
        Label("No", adsRemove.transform, 11);

        Canvas textHelp = Panel("TextHelpConvas", menu);
        GameObject aptekaPanel = Obj("Panel_Apteka", textHelp.transform);
        Label("Offer", aptekaPanel.transform, 39);
        Label("InformText", Obj("InformPanel", textHelp.transform).transform);
        GameObject closing = Obj("AdsClosePanel", textHelp.transform);
        Label("Loading", closing.transform, 34);
        ads._adsPanelclouse = closing;
        ads._timezaglushka = Label("Countdown", closing.transform);
        // The array is sized to two, and the loop fills both slots, named AdsMy1 and AdsMy2.
        adsMy._adsPanel = new GameObject[2];
        for (int i = 0; i < adsMy._adsPanel.Length; i++)
        {
            GameObject panel = Obj("AdsMy" + (i + 1), textHelp.transform);
            Icon("Picture", panel.transform);
            panel.AddComponent<OpenUrlADS>()._urlAD = "https://example.com/game" + (i + 1);
            // Each ad panel starts inactive.
            panel.SetActive(false);
            adsMy._adsPanel[i] = panel;
        }
        adsMy._timeAdsShow = 5;
        adsMy._timetext = Label("AdsMyTime", textHelp.transform);

        // The plain start menu script, beside MenuGlav's.
        Obj("Start_Menu").AddComponent<Start_Menu>();

        GameObject inventar = Obj("INVENTAR");
        inventar.AddComponent<SaveLoad>();
        inventar.AddComponent<InventDoorKeys>();
        inventar.AddComponent<DontDestroyInventory>();

        GameObject music = Obj("MUSIK_LEVEL");
        music.AddComponent<DontDestrMusick>();
        GameObject audio = Obj("LevelAudio", music.transform);
        audio.AddComponent<AudioSource>();
        ALLAudio all = audio.AddComponent<ALLAudio>();
        all._DengerClip = Clip("danger", 4);
        // Index 0 holds no clip, so the two chimes sit at indices 1 and 2.
        all._clockchime = new[] { null, Clip("chime1", 3), Clip("chime2", 3) };

        // The player is built as part of scene 0, next to the menu.
        BuildPlayer();
    }

    static void BuildPlayer()
    {
        // The Player tag and layer 8 keep the player out of the TakePredmet mask set below.
        GameObject player = At("Player", null, new Vector3(0, 0, 0), "Player");
        player.layer = PlayerLayer;
        CharacterController cc = player.AddComponent<CharacterController>();
        // Centre 1 and height 2 give a capsule from y 0 to 2, so the feet are at the transform's
        // origin and rest on a floor whose top is y 0.
        cc.center = new Vector3(0, 1, 0);
        cc.height = 2;
        cc.radius = 0.4f;
        player.AddComponent<AudioSource>();
        FPSCharControlerPlayer fps = player.AddComponent<FPSCharControlerPlayer>();
        fps.a_clipsStep = new[] { Clip("step1", 0.3f), Clip("step2", 0.3f), Clip("step3", 0.3f) };
        fps._a_playerD = Clip("playerDeath", 2);
        // 1 << 0 is 1: only the Default layer.
        fps._mask = 1 << Default;
        fps.crouchWalkSeed = 2;
        fps.CrouchRunSpeed = 3;
        player.AddComponent<CameraFPS>();
        player.AddComponent<JoystikScript>();
        player.AddComponent<DontDestroyPlayer>();
        player.AddComponent<PushObj>();
        player.AddComponent<PlayerHide>();
        ListenSaund listen = player.AddComponent<ListenSaund>();
        listen._mylistensaund = new MylisntenSaund();

        GameObject camera = Local("Camera", player.transform, new Vector3(0, 1.7f, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        Kompas kompas = camera.AddComponent<Kompas>();
        kompas._mindistans = 10;
        kompas._angleLook = 40;
        // A child of the camera, so the light turns with the view; Fonarik on the player only
        // holds a reference to it.
        GameObject light = Obj("Flashlight", camera.transform);
        light.AddComponent<Light>();
        Fonarik fonarik = player.AddComponent<Fonarik>();
        fonarik._fonarik = light;
        // Unity's default raycast layers include every layer but Ignore Raycast, so the DropCheck
        // box below is left out.
        fonarik._lyerMask = Physics.DefaultRaycastLayers;

        // Right of, below and in front of the camera, so a held key shows at the lower right of
        // the view.
        GameObject keyOffset = Local("KeyOffset", camera.transform, new Vector3(0.3f, -0.3f, 0.5f));
        DragDropKey dropKey = player.AddComponent<DragDropKey>();
        dropKey._keyOffset = keyOffset.transform;
        dropKey._mGoMask = 1 << Default;
        GameObject holdPoint = Local("HoldPoint", camera.transform, new Vector3(0, -0.2f, 1.5f));
        player.AddComponent<DragDropObjects>().offset = holdPoint.transform;
        GameObject dropCheck = Local("DropCheck", camera.transform, new Vector3(0, -0.3f, 0.8f));
        Box(dropCheck, new Vector3(0.3f, 0.3f, 0.3f), true);
        // On layer 2, the trigger is outside Fonarik's default layers and outside TakePredmet's
        // mask.
        dropCheck.layer = IgnoreRaycast;
        dropCheck.AddComponent<CantDrop>();
        TakePredmet take = player.AddComponent<TakePredmet>();
        take._MaxDistance = 2.5f;
        // 1 | 512 | 1024 = 1537: Default, DropDown and PushLeer, so the level's carried box and
        // pushed crate can be reached, but not the player or the HeldItem layer.
        take._layerMask = (1 << Default) | (1 << DropDown) | (1 << PushLeer);
    }

    /// <summary>A level's floor, spawn point and controller: parts to collect, its info text, its difficulty objects.</summary>
    static GameObject Level(float floorSize, Vector3 spawn, int parts, int textId)
    {
        // A square floor floorSize wide, its top at y 0 as in the menu scene.
        Box(At("Floor", null, new Vector3(0, -0.5f, 0)), new Vector3(floorSize, 1, floorSize));
        // Only a named, empty transform marking where the player appears.
        At("SpaunPlayerPoint", null, spawn);
        GameObject level = Obj("LEVEL");
        ZadanieEchLevelNewVar zadanie = level.AddComponent<ZadanieEchLevelNewVar>();
        // The three difficulty groups are empty children of LEVEL, so the difficulty objects are
        // put under them.
        zadanie._forEsyGo = Obj("Easy", level.transform);
        zadanie._forMidleGo = Obj("Middle", level.transform);
        zadanie._forHardGo = Obj("Hard", level.transform);
        zadanie._DetalOnLevel = parts;
        zadanie._timeSpeed = 10;
        zadanie._textID = textId;
        return level;
    }

    // ---- the final scene: its end menu, and a last level with nothing left to collect, whose end
    // brings the end canvas (MenuGlav.GameEnd, as no scene follows) ----
    static void BuildFinal()
    {
        // Zero parts to collect; the spawn 0.05 above the floor top keeps the capsule just clear
        // of the floor.
        Level(20, new Vector3(0, 0.05f, 0), 0, 73);

        GameObject root = Obj("FinalMenu");
        Canvas endMenu = Panel("EndMenu", root.transform);
        Label("Title", endMenu.transform, 25);
        // The same text id, 73, as the final level's info text passed to Level above.
        Label("Story", endMenu.transform, 73);
        Label("MainMenu", endMenu.transform, 8);
        // Unlike Panel's shown flag, this deactivates the whole object with its children;
        // StatFinMenu keeps the object so it can be shown later.
        endMenu.gameObject.SetActive(false);
        root.AddComponent<StatFinMenu>()._endMenu = endMenu.gameObject;
        root.AddComponent<FinelMenu>();
    }
}
