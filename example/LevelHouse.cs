// The level's house: keys, doors, cabinets, lock and switch, inventory items, clock parts and box, portal, events, lamps.
// Rows along z, 4 m apart along x: keys, doors, cabinets, button, lever and save zone (z -6); the
// shelf, inventory items, valve socket, gate and padlock (z 0); the switch, electric cabinet, parts
// box, radio and bookshelf (z 6); the parts' zone and the portal (z 12); the vase and ambience (z 18);
// trigger zones (z 26 and 34). Key slots: 1 the locked door, 2 the KeyDoor door, 3 the cabinet (the
// button), 4 the portal (the lever), 5 power (the switch), 6 the valve, 7 the nail puller.
using UnityEngine;
using UnityEngine.Events;

public static partial class Scenes
{
    /// <summary>
    /// Places every object at the scene root. The level object is only used to carry
    /// InfoDetaleOnLevel.
    /// </summary>
    static void BuildHouse(GameObject level)
    {
        // One clip instance for each of these names, shared by all the items that use it.
        AudioClip pickup = Clip("pickup", 0.5f), open = Clip("doorOpen", 1), close = Clip("doorClose", 1);

        // Gives each Item both text indexes set to -1, a fresh UnityEvent that listeners can be
        // added to at once, and an AudioSource. Callers then override fields as needed, such as
        // TextHelp 18 on the locked door.
        Item NewItem(GameObject go, ChouseMove move, params AudioClip[] clips)
        {
            Item item = go.AddComponent<Item>();
            item._choseMove = move;
            item._clipAudio = clips;
            item.TextIndex = -1;
            item.TextHelp = -1;
            item._event = new UnityEvent();
            go.AddComponent<AudioSource>();
            return item;
        }
        // A solid box at the scene root. Zone below makes a 2 m trigger cube instead.
        GameObject Solid(string name, Vector3 position, Vector3 size)
        {
            GameObject go = At(name, null, position);
            Box(go, size);
            return go;
        }
        GameObject Zone(string name, Vector3 position)
        {
            GameObject go = At(name, null, position);
            Box(go, new Vector3(2, 2, 2), true);
            return go;
        }
        // An inventory item: the Resources prefab DragDropKey instantiates (held, dropped), with a child mesh.
        GameObject Pickup(string name, int nameId, int keyIndex)
        {
            GameObject prefab = Obj(name);
            Box(prefab, new Vector3(0.3f, 0.3f, 0.3f));
            prefab.AddComponent<Rigidbody>();
            Obj(name + "Mesh", prefab.transform).AddComponent<MeshRenderer>();
            Item item = NewItem(prefab, ChouseMove._dragDropKey, pickup);
            item._prefabName = name;
            item._NameID_text = nameId;
            item.KeyIndex = keyIndex;
            item._keyImag = Blank(name + "Icon");
            Resources.Register(name, prefab);
            return prefab;
        }
        GameObject Place(GameObject prefab, string name, Vector3 position)
        {
            // Renaming removes the "(Clone)" suffix Unity adds, so the copy can be found by its
            // plain name.
            GameObject go = Object.Instantiate(prefab, position, Quaternion.identity);
            go.name = name;
            return go;
        }

        // ---- J18 keys and doors ----
        Item key1 = NewItem(Solid("DoorKey1", new Vector3(-16, 0.1f, -6), new Vector3(0.3f, 0.2f, 0.3f)), ChouseMove._Key, pickup);
        // Matches the locked door's ZamokIndex 1 below.
        key1.KeyIndex = 1;
        GameObject lockedDoor = Solid("LockedDoor", new Vector3(-12, 1, -6), new Vector3(1, 2, 0.2f));
        lockedDoor.AddComponent<Animator>();
        Item lockedItem = NewItem(lockedDoor, ChouseMove._Moved, open, close);
        lockedItem.ZamokIndex = 1;
        lockedItem.TextHelp = 18;

        // Door2 holds the KeyDoor of its key, which lies apart from it.
        GameObject keyDoorKey = Solid("KeyDoorKey", new Vector3(-8, 0.1f, -6), new Vector3(0.3f, 0.2f, 0.3f));
        // The key object stays separate from the door. KeyDoor keyIndex 2 and DverOpen1 ZamokIndex
        // 2 must agree, and HandPicture hangs 0.3 m above the key.
        GameObject door2 = Solid("Door2", new Vector3(-4, 1, -6), new Vector3(1, 2, 0.2f));
        KeyDoor keyDoor = door2.AddComponent<KeyDoor>();
        keyDoor.keyIndex = 2;
        keyDoor._MaxDistance = 2.5f;
        keyDoor.KeyObj = keyDoorKey;
        keyDoor._handActPictures = Local("HandPicture", keyDoorKey.transform, new Vector3(0, 0.3f, 0));
        door2.AddComponent<Animator>();
        DverOpen1 dver = door2.AddComponent<DverOpen1>();
        dver.ZamokIndex = 2;
        dver.DoorObj = door2;

        GameObject button = Solid("KeyButton", new Vector3(4, 1.2f, -6), new Vector3(0.3f, 0.3f, 0.2f));
        ActiveteKey activeteKey = button.AddComponent<ActiveteKey>();
        activeteKey._keyID = 3;
        // ActiveteKey.KeyActiv runs through the event NewItem created, and its _keyID 3 matches
        // the cabinet's ZamokIndex.
        NewItem(button, ChouseMove._EventObg)._event.AddListener(activeteKey.KeyActiv);
        GameObject cabinet = Solid("CabinetDoor", new Vector3(8, 1, -6), new Vector3(0.8f, 1.6f, 0.1f));
        SkaffDoorOpen cabinetDoor = cabinet.AddComponent<SkaffDoorOpen>();
        cabinetDoor._door = true;
        cabinetDoor.ZamokIndex = 3;
        cabinetDoor._audioClip = new[] { close, open };
        cabinet.AddComponent<AudioSource>();
        GameObject drawerGo = Solid("Drawer", new Vector3(12, 0.8f, -6), new Vector3(0.6f, 0.2f, 0.5f));
        SkaffDoorOpen drawer = drawerGo.AddComponent<SkaffDoorOpen>();
        drawer._audioClip = new[] { Clip("drawerOpen", 0.5f), Clip("drawerClose", 0.5f) };
        drawerGo.AddComponent<AudioSource>();

        GameObject lever = Solid("Lever", new Vector3(16, 1.2f, -6), new Vector3(0.2f, 0.5f, 0.2f));
        ActivMany activMany = lever.AddComponent<ActivMany>();
        activMany._anim = lever.AddComponent<Animator>();
        // _keyIndex 4 is the one the portal's _keyNamber asks for. The empty array is given
        // instead of leaving the field null.
        activMany._keyIndex = 4;
        activMany._onTime = true;
        activMany._deactivObj = new GameObject[0];
        NewItem(lever, ChouseMove._EventObg)._event.AddListener(activMany.ActionActive);

        GameObject saveZone = Solid("SaveZone", new Vector3(0, 1, -6), new Vector3(0.6f, 0.6f, 0.6f));
        NewItem(saveZone, ChouseMove._SaveZone);

        // ---- J19 the switch powers the electric lock ----
        GameObject shit = Solid("ElShit", new Vector3(-16, 1.4f, 6), new Vector3(0.4f, 0.6f, 0.2f));
        shit.AddComponent<Animator>();
        NewItem(shit, ChouseMove.ElShit).KeyIndex = 5;
        // This must come after NewItem, because it sets the clip on the AudioSource NewItem added.
        shit.GetComponent<AudioSource>().clip = Clip("switch", 0.3f);
        GameObject electric = Solid("ElectricCabinet", new Vector3(-12, 1, 6), new Vector3(0.8f, 1.6f, 0.1f));
        // The Item and the SkaffDoorOpen both use index 5, the KeyIndex of the switch above.
        NewItem(electric, ChouseMove.Electr_zamok).ZamokIndex = 5;
        SkaffDoorOpen electricDoor = electric.AddComponent<SkaffDoorOpen>();
        electricDoor._door = true;
        electricDoor.ZamokIndex = 5;
        electricDoor._audioClip = new[] { close, open };
        electric.AddComponent<Electr_Open_Close>();

        // ---- J20 inventory items, the valve socket and the padlock ----
        GameObject valve = Pickup("Valve", 70, 6);
        Place(valve, "Valve", new Vector3(-12, 0.15f, 0));
        Place(Pickup("ToyFigurine", 71, 0), "ToyFigurine", new Vector3(-8, 0.15f, 0));
        Place(Pickup("NailPuller", 47, 7), "NailPuller", new Vector3(-4, 0.15f, 0));
        Place(Pickup("Fuse", 78, 0), "Fuse", new Vector3(0, 0.15f, 0));

        GameObject fixedValve = Obj("ValveFixed");
        Box(fixedValve, new Vector3(0.3f, 0.3f, 0.1f));
        fixedValve.AddComponent<Rigidbody>();
        // Never placed in the scene. It is only registered under the name the socket's _prefabName
        // gives at 554.
        Resources.Register("ValveFixed", fixedValve);
        GameObject gate = Solid("Gate", new Vector3(8, 1, 0), new Vector3(1.5f, 2, 0.2f));
        gate.AddComponent<Animator>();
        gate.AddComponent<AudioSource>();
        DoorOpenOnEvent gateDoor = gate.AddComponent<DoorOpenOnEvent>();
        gateDoor._ClipOpen = Clip("gateOpen", 3);
        gateDoor._clipClose = Clip("gateClose", 1.5f);
        GameObject socket = Solid("ValveSocket", new Vector3(4, 1.2f, 0), new Vector3(0.5f, 0.5f, 0.2f));
        Item socketItem = NewItem(socket, ChouseMove._Transperent);
        socketItem._transperIndex = 6;
        socketItem._transperentObj = Obj("ValveGhost", socket.transform);
        socketItem._transperentObj.AddComponent<MeshRenderer>();
        socketItem._zamenaObg = Obj("ValvePlaced", socket.transform);
        socketItem._zamenaObg.AddComponent<Animator>();
        socketItem._redyget = socket;
        socketItem._prefabName = "ValveFixed";
        // The gate's DoorActive is a listener on the socket's event.
        socketItem._event.AddListener(gateDoor.DoorActive);

        GameObject padlock = Solid("Padlock", new Vector3(12, 1, 0), new Vector3(0.4f, 0.5f, 0.3f));
        Item padlockItem = NewItem(padlock, ChouseMove._zamokEvent);
        padlockItem.ZamokIndex = 7;
        padlockItem._transperentObj = Obj("NailPullerGhost", padlock.transform);
        ZamokOpen zamokOpen = padlock.AddComponent<ZamokOpen>();
        GameObject lockBody = Local("PadlockBody", padlock.transform, new Vector3(0, -0.1f, 0));
        Box(lockBody, new Vector3(0.2f, 0.2f, 0.1f));
        // The padlock body and its shackle are separate child rigidbodies, each with its own box.
        zamokOpen.zamok = lockBody.AddComponent<Rigidbody>();
        GameObject shackle = Local("PadlockShackle", padlock.transform, new Vector3(0, 0.15f, 0));
        Box(shackle, new Vector3(0.15f, 0.1f, 0.05f));
        zamokOpen.dushka = shackle.AddComponent<Rigidbody>();
        padlockItem._event.AddListener(zamokOpen.EventActiv);

        // A tall shelf: nothing can be dropped in front of it.
        Solid("Shelf", new Vector3(-16, 1.1f, 0), new Vector3(1.4f, 2.2f, 1.4f));

        // ---- J21 the clock parts, their zone and the box (its opening at eye level, its trigger on the floor) ----
        GameObject detal = Pickup("Detal", 46, 0);
        // The part is never placed directly. DetalSpoun gets the prefab, named by the zone's own
        // name, with three points tagged KeySpPoint and _amtDetale 2.
        detal.tag = "KeyNight";
        GameObject detalZone = Obj("DetalZone");
        for (int i = 0; i < 3; i++) At("DetalPoint" + i, detalZone.transform, new Vector3(-16 + 4 * i, 0.15f, 12), "KeySpPoint");
        DetalSpoun detalSpoun = detalZone.AddComponent<DetalSpoun>();
        detalSpoun._keyZonName = "DetalZone";
        detalSpoun._detalePref = detal;
        detalSpoun._amtDetale = 2;
        detalSpoun._detalSpounPoint = new Transform[0];

        GameObject clockBox = At("ClockBox", null, new Vector3(-8, 1.7f, 6));
        // The box sits at y 1.7 and its trigger center is 1.3 lower, at 0.4. With a height of 0.8,
        // the trigger spans y 0 to 0.8, on the floor.
        Box(clockBox, new Vector3(1.6f, 0.8f, 1.6f), true).center = new Vector3(0, -1.3f, 0);
        clockBox.AddComponent<AudioSource>();
        BoxHaveClock box = clockBox.AddComponent<BoxHaveClock>();
        box._clip = Clip("partIn", 1.5f);
        box._particleFlash = Obj("Flash", clockBox.transform).AddComponent<ParticleSystem>();
        // The count label lives on a panel under the box.
        box._detaleCol = Label("PartsCount", Panel("BoxCanvas", clockBox.transform).transform);
        level.AddComponent<InfoDetaleOnLevel>();

        // ---- J22 the portal: the lever's key and one part ----
        GameObject portal = Zone("Portal", new Vector3(4, 1, 12));
        portal.AddComponent<AudioSource>();
        ZonaDoorActivate zona = portal.AddComponent<ZonaDoorActivate>();
        // Needs one part and key 4, the lever's key. The exit point is at z 34, beyond the trigger
        // row at z 26.
        zona._detalNeed = 1;
        zona._keyNamber = 4;
        zona._textIndex = 18;
        zona._pClip = Clip("portal", 1);
        zona.saveExtPoint = true;
        zona._ExitPortalPoint = At("PortalExit", null, new Vector3(4, 0.05f, 34)).transform;

        // ---- J26 event items ----
        GameObject radio = Solid("Radio", new Vector3(0, 1, 6), new Vector3(0.5f, 0.3f, 0.3f));
        ActivEvent activEvent = radio.AddComponent<ActivEvent>();
        activEvent._activclip = Clip("radioSong", 3);
        activEvent._Active = new[] { Local("RadioLight", radio.transform, new Vector3(0, 0.3f, 0)) };
        activEvent._Active[0].AddComponent<Light>();
        // The light starts inactive, while the dust is listed to be deactivated.
        activEvent._Active[0].SetActive(false);
        activEvent._deactivObj = new[] { Local("RadioDust", radio.transform, new Vector3(0, 0.2f, 0)) };
        Item radioItem = NewItem(radio, ChouseMove._EventObg);
        radioItem._event.AddListener(activEvent.ActiveOn);

        GameObject bookshelf = Solid("Bookshelf", new Vector3(8, 1, 6), new Vector3(1, 2, 0.4f));
        ActivEventRigBody books = bookshelf.AddComponent<ActivEventRigBody>();
        books._deactivOn = true;
        books._Active = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            books._Active[i] = At("Book" + i, null, new Vector3(7.6f + 0.8f * i, 1.8f, 6.5f));
            Box(books._Active[i], new Vector3(0.3f, 0.4f, 0.2f));
            // The two books stand kinematic at x 7.6 and 8.4, above the shelf's 1.0 center.
            books._Active[i].AddComponent<Rigidbody>().isKinematic = true;
        }
        NewItem(bookshelf, ChouseMove._EventObg)._event.AddListener(books.ActiveOn);

        // A vase on a thin stand: a click pushes it off against the low wall behind, and its fall is heard.
        Solid("VaseStand", new Vector3(14, 0.5f, 18), new Vector3(0.2f, 1, 0.2f));
        Solid("LowWall", new Vector3(14, 0.5f, 15.5f), new Vector3(2, 1, 0.2f));
        // The stand's top is at y 1.0 (center 0.5, height 1). With half size 0.15, the vase's
        // bottom is at 1.02, just clear of it. Gravity is off and the low wall stands 2.5 m
        // behind.
        GameObject vase = Solid("Vase", new Vector3(14, 1.17f, 18), new Vector3(0.3f, 0.3f, 0.3f));
        vase.AddComponent<Rigidbody>().useGravity = false;
        vase.AddComponent<AudioSource>();
        vase.AddComponent<PredmetForce>();
        vase.AddComponent<VolumeDropBox>()._dropAudio = Clip("vaseDrop", 1);

        GameObject ceiling = Obj("Ceiling");
        ceiling.AddComponent<LevelPotolok>().donfogetactive = new[] { Local("CeilingBoards", ceiling.transform, new Vector3(0, 3, 14)) };
        // The boards start inactive and are listed in donfogetactive.
        ceiling.GetComponent<LevelPotolok>().donfogetactive[0].SetActive(false);

        // ---- J26 trigger zones ----
        GameObject checkpoint = Zone("Checkpoint", new Vector3(-15, 1, 26));
        // The save point is 0.95 below the zone's center at y 1, so at y 0.05, the same height as
        // the level's spawn and PortalExit.
        checkpoint.AddComponent<AutoSaveScript>()._savePoint = Local("CheckpointPoint", checkpoint.transform, new Vector3(0, -0.95f, 0)).transform;

        ActiveObject activeObject = Zone("ActiveObjectZone", new Vector3(-9, 1, 26)).AddComponent<ActiveObject>();
        activeObject._onActive = new[] { At("Apparition", null, new Vector3(-9, 1, 29)) };
        activeObject._OffActive = new[] { At("Candle", null, new Vector3(-8, 1, 29)) };
        // An empty array rather than null.
        activeObject._destroiObj = new GameObject[0];

        GameObject sobitieZone = Zone("ActiveSobitieZone", new Vector3(-3, 1, 26));
        ActiveSobitie sobitie = sobitieZone.AddComponent<ActiveSobitie>();
        sobitie._onActive = new[] { At("Shadow", null, new Vector3(-3, 1, 29)) };
        sobitie._destroiObj = new[] { At("Toys", null, new Vector3(-2, 0.2f, 29)) };
        // The radio's event turns this zone's trigger on: the shadow comes only after the song.
        sobitieZone.AddComponent<ColliderOn>()._colobj = sobitieZone.GetComponent<Collider>();
        // Zone made one box, so GetComponent<Collider> returns that trigger. The radio event now
        // also calls CollOn after ActiveOn.
        radioItem._event.AddListener(sobitieZone.GetComponent<ColliderOn>().CollOn);

        ActiveDeActiveObj deActive = Zone("ActiveDeActiveZone", new Vector3(3, 1, 26)).AddComponent<ActiveDeActiveObj>();
        deActive._activeObj = new[] { At("Whisper", null, new Vector3(3, 1, 29)) };

        ActiveLight activeLight = Zone("ActiveLightZone", new Vector3(9, 1, 26)).AddComponent<ActiveLight>();
        activeLight._onActive = new[] { At("HallLight", null, new Vector3(9, 2.8f, 26)) };
        activeLight._onActive[0].AddComponent<Light>();

        OBJLightLook lightLook = Zone("LightLookZone", new Vector3(15, 1, 26)).AddComponent<OBJLightLook>();
        lightLook._lightObj = At("PortraitLight", null, new Vector3(15, 2.5f, 28));
        lightLook._lightObj.AddComponent<Light>();

        GameObject curtainGo = At("Curtain", null, new Vector3(-12, 1.5f, 37));
        curtainGo.AddComponent<AudioSource>();
        ActSobitie curtain = curtainGo.AddComponent<ActSobitie>();
        curtain._anim = curtainGo.AddComponent<Animator>();
        curtain._activclip = Clip("curtainOpen", 1);
        curtain._deactivClip = Clip("curtainClose", 1);
        curtain._deactivObj = new[] { Local("CurtainCloth", curtainGo.transform, Vector3.zero) };
        ActiveEventOnTriger onTriger = Zone("CurtainZone", new Vector3(-12, 1, 34)).AddComponent<ActiveEventOnTriger>();
        // The component is new, so its _event is created before the listener is added.
        onTriger._event = new UnityEvent();
        onTriger._event.AddListener(curtain.DeistvieActive);

        GameObject chandelier = At("Chandelier", null, new Vector3(-4, 2.8f, 34));
        Box(chandelier, new Vector3(0.6f, 0.4f, 0.6f));
        // Two boxes on one body: a solid 0.6 x 0.4 x 0.6 and a trigger 2 x 5 x 2. Both are
        // centered at y 2.8, so the trigger reaches down to y 0.3.
        Box(chandelier, new Vector3(2, 5, 2), true);
        chandelier.AddComponent<Rigidbody>();
        chandelier.AddComponent<RigBodyActiv>();

        // ---- J27 ambience ----
        GameObject lamp = At("Lamp", null, new Vector3(-16, 2.5f, 18));
        LampMercanie mercanie = lamp.AddComponent<LampMercanie>();
        mercanie.Point_Lite = Obj("LampLight", lamp.transform);
        mercanie.Point_Lite.AddComponent<Light>();
        mercanie._lampcolor = Obj("LampGlow", lamp.transform);
        GameObject kristal = At("Kristal", null, new Vector3(-12, 1, 18));
        MoveKristal moveKristal = kristal.AddComponent<MoveKristal>();
        moveKristal._obMove = kristal;
        // The crystal itself is the object to move, with _Up and _speed both 0.5.
        moveKristal._Up = 0.5f;
        moveKristal._speed = 0.5f;
        // The owl's target is the moving crystal, not a fixed point.
        At("Owl", null, new Vector3(-8, 2, 18)).AddComponent<LookAtTarget>().target = kristal;
        At("Doll", null, new Vector3(-4, 0.5f, 18)).AddComponent<lookforPers>();
        GameObject brother = At("Brother", null, new Vector3(0, 0.5f, 18));
        Obj("BrotherBody", brother.transform).AddComponent<Animator>();
        // The Animator sits on a BrotherBody child, while Brathe_slip is on the parent.
        brother.AddComponent<Brathe_slip>();
        At("ClockHand", null, new Vector3(4, 2, 18)).AddComponent<PredmetRotate>();
    }
}
