// The level's spawners, enemies with waypoints, screamers: all at x 22..38. Patrols keep to x 34..37,
// sight and a run's sound reach 8 m, patrols lie 10 m apart, so nothing reaches the house (x -18..18, a
// cabinet door is heard 15 m off) or the player's spawn point (0, 0, -20).
using UnityEngine;
using UnityEngine.AI;

public static partial class Scenes
{
    static void BuildEnemies(GameObject level)
    {
        Transform area = Obj("EnemyArea", level.transform).transform;
        int sight = (1 << Default) | (1 << PlayerLayer);

        // Keys: one at a random tagged point of its zone, one at a random listed point.
        GameObject key = Obj("RoomKey", null, "Key Room");
        Box(key, new Vector3(0.3f, 0.3f, 0.3f));
        key.AddComponent<AudioSource>();
        Item keyItem = key.AddComponent<Item>();
        keyItem._choseMove = ChouseMove._Key;
        keyItem._clipAudio = new[] { Clip("keyPickup", 0.5f) };
        Engine.MakePrefab(key);
        GameObject keyZone = At("KeyZoneEast", area, new Vector3(25, 0, -33));
        for (int i = 0; i < 3; i++) At("KeyPoint" + i, keyZone.transform, new Vector3(24 + 2 * i, 0.5f, -36 + 3 * i), "KeySpPoint");
        LocalSpaunKeySerch keySerch = At("KeySpawnerZone", area, new Vector3(23, 0, -37)).AddComponent<LocalSpaunKeySerch>();
        keySerch._keyZonName = "KeyZoneEast";
        keySerch.GoPrefab = key;
        keySerch._keyIndex = 20;
        keySerch._keySpounPoint = new Transform[0];
        LocalSpaunKEY keyLocal = At("KeySpawnerPoints", area, new Vector3(29, 0, -37)).AddComponent<LocalSpaunKEY>();
        keyLocal.GoPrefab = key;
        keyLocal._keyIndex = 21;
        keyLocal.SpounPoint = new[] { At("KeyPointA", area, new Vector3(30, 0.5f, -35)), At("KeyPointB", area, new Vector3(30, 0.5f, -31)) };

        // EnemySpoun: an EnemyAI at a free point of its zone, the zone's points its waypoints.
        GameObject enemyZone = At("EnemyZoneEast", area, new Vector3(35, 0, -16));
        for (int i = 0; i < 3; i++) At("WayPoint" + i, enemyZone.transform, new Vector3(i == 1 ? 37 : 34, 0, -20 + 4 * i), "WayPoint");
        EnemyAI ai = Enemy("EnemyAI", null, Vector3.zero, "Enemy").AddComponent<EnemyAI>();
        ai._mask = sight;
        ai._aClips = new[] { Clip("EnemyAI growl", 3), Clip("EnemyAI roar", 3) };
        ai._fitedistans = 1.5f;
        ai.Raydistans = 8;
        ai._playerRunSaund = 8;
        ai._playerWalkSaund = 3;
        ai._headpoint = ai.transform.GetChild(0).gameObject;
        ai._enemyCam = ai.GetComponentInChildren<Camera>();
        EnemySpoun spoun = At("EnemySpawner", area, new Vector3(36, 0, -24)).AddComponent<EnemySpoun>();
        spoun._keyZonName = "EnemyZoneEast";
        spoun._EnemyPref = Engine.MakePrefab(ai.gameObject);
        spoun._amtEnemy = 1;
        spoun._SpounPointEnemy = new Transform[0];

        // LocalSpounEnemy: a WMEnemyAI at one of its points, again after each death.
        GameObject[] wmPoints = { At("WMPoint0", area, new Vector3(34, 0, -2)), At("WMPoint1", area, new Vector3(37, 0, 1)), At("WMPoint2", area, new Vector3(34, 0, 4)) };
        WMEnemyAI wm = Enemy("WMEnemyAI", null, Vector3.zero, "Enemy").AddComponent<WMEnemyAI>();
        wm._mask = sight;
        wm._aClips = new[] { Clip("WMEnemyAI growl", 3), Clip("WMEnemyAI roar", 3) };
        wm._fitedistans = 1.5f;
        wm.Raydistans = 8;
        wm._headpoint = wm.transform.GetChild(0).gameObject;
        wm._enemCamera = wm.GetComponentInChildren<Camera>();
        wm._lightFase = Local("FaceLight", wm.transform, new Vector3(0, 1.6f, 0.3f));
        wm._lightFase.AddComponent<Light>();
        wm.GetComponent<EnemWaypoint>()._enemySpountPoint = System.Array.ConvertAll(wmPoints, p => p.transform);
        LocalSpounEnemy local = At("LocalEnemySpawner", area, new Vector3(36, 0, -6)).AddComponent<LocalSpounEnemy>();
        local._enemColl = 1;
        local._prefEnemy = Engine.MakePrefab(wm.gameObject);
        local._spEnemyPoint = wmPoints;

        // Two enemies standing in the level (kept through a death), with their waypoints.
        EnemyFonarAI fonar = Enemy("EnemyFonarAI", area, new Vector3(34, 0, 14), "EnemLocal").AddComponent<EnemyFonarAI>();
        fonar._mask = sight;
        fonar._aClips = new[] { Clip("EnemyFonarAI growl", 3), Clip("EnemyFonarAI roar", 3) };
        fonar._fitedistans = 1.5f;
        fonar.Raydistans = 8;
        fonar._headpoint = fonar.transform.GetChild(0).gameObject;
        fonar._enemyCam = fonar.GetComponentInChildren<Camera>();
        fonar.GetComponent<EnemWaypoint>()._enemySpountPoint = new[] { At("FonarPoint0", area, new Vector3(34, 0, 14)).transform, At("FonarPoint1", area, new Vector3(37, 0, 20)).transform };

        EnemySmallHiha hiha = Enemy("EnemySmallHiha", area, new Vector3(34, 0, 28), "EnemLocal").AddComponent<EnemySmallHiha>();
        hiha._mask = sight;
        hiha._aClips = new[] { Clip("EnemySmallHiha giggle", 3), Clip("EnemySmallHiha squeal", 3), Clip("EnemySmallHiha shriek", 3) };
        hiha._fitedistans = 1.5f;
        hiha.Raydistans = 8;
        hiha._playerRunSaund = 8;
        hiha._playerWalkSaund = 3;
        hiha._headpoint = hiha.transform.GetChild(0).gameObject;
        hiha._cameraHiha = hiha.GetComponentInChildren<Camera>();
        hiha._lightHih = Local("FaceLight", hiha.transform, new Vector3(0, 1.2f, 0.3f));
        hiha._lightHih.AddComponent<Light>();
        hiha.GetComponent<EnemWaypoint>()._enemySpountPoint = new[] { At("HihaPoint0", area, new Vector3(34, 0, 28)).transform, At("HihaPoint1", area, new Vector3(37, 0, 32)).transform, At("HihaPoint2", area, new Vector3(34, 0, 36)).transform };

        // ScrimerSpoun: a screamer at a random point of its zone, moving at the player.
        GameObject scrim = Obj("Scrimer", null, "ScrimerO");
        scrim.AddComponent<ScrimMoveForvard>()._speed = 0.5f;
        GameObject scrimZone = At("ScrimZone", area, new Vector3(25, 0, 30));
        for (int i = 0; i < 2; i++) At("ScrimPoint" + i, scrimZone.transform, new Vector3(24 + 3 * i, 1, 30), "ScrimSpPoint");
        ScrimerSpoun scrimSpoun = At("ScrimerSpawner", area, new Vector3(23, 0, 34)).AddComponent<ScrimerSpoun>();
        scrimSpoun._keyZonName = "ScrimZone";
        scrimSpoun._scrimerPref = Engine.MakePrefab(scrim);
        scrimSpoun._scrimSpounPoint = new Transform[0];
    }

    /// <summary>An enemy's body: a trigger box (the enemies' trigger messages meet), kinematic body, agent,
    /// animator, voice, head point and kill camera.</summary>
    static GameObject Enemy(string name, Transform parent, Vector3 position, string tag)
    {
        GameObject e = At(name, parent, position, tag);
        Box(e, new Vector3(0.8f, 2, 0.8f), true).center = new Vector3(0, 1, 0);
        e.AddComponent<Rigidbody>().isKinematic = true;
        e.AddComponent<NavMeshAgent>().stoppingDistance = 1;
        e.AddComponent<Animator>();
        e.AddComponent<AudioSource>();
        e.AddComponent<EnemWaypoint>();
        Local("Head", e.transform, new Vector3(0, 1.6f, 0));
        Local("KillCamera", e.transform, new Vector3(0, 1.6f, 0.3f)).AddComponent<Camera>().enabled = false;
        return e;
    }
}
