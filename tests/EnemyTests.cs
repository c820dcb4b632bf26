// J24 spawning and J25 enemies, through the host's level: keys, enemies and screamers at points of
// their zones; each enemy's sight, aggro delay, hearing, flashlight freeze (or flight) and catch.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Builds a fresh host, starts a new game and seeds Unity's Random with 1 just before the level
    /// loads. Random picks made while the level loads then repeat from run to run, so the zone
    /// points, waypoints and enemy placements asserted below come out the same each time.
    /// </summary>
    static Play Level()
    {
        Play play = new Play();
        play.Run("call All MENU StartNEWGame", "wait 3");
        Random.InitState(1);
        play.Run("call All MENU ContinNewGame", "wait 3");
        return play;
    }

    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// The player is looked up by tag on every read, so after a catch and revive it still finds the
    /// player that is currently in the scene.
    /// </summary>
    static Transform Player { get { return GameObject.FindGameObjectWithTag("Player").transform; } }

    /// <summary>The enemy stands at its place (walk speed 0), facing +z; it still turns and runs to chase.</summary>
    static dynamic Still(string name)
    {
        GameObject go = Find(name);
        // The result is typed dynamic, so fields such as ok, _Playeractiv, _enemylisten and
        // _fonaricHelth are bound by name on the runtime type when a test reads them. A missing
        // field fails only at that read, with a RuntimeBinderException.
        dynamic enemy = go.GetComponent<enemHealth>();
        enemy._navspeed = 0f;
        go.GetComponent<NavMeshAgent>().speed = 0;
        // With identity rotation the enemy's forward is world +z. The sight tests then measure
        // their angles from +z: Quaternion.Euler(0, angle, 0) turns +z by that many degrees about
        // y.
        go.transform.rotation = Quaternion.identity;
        return enemy;
    }

    [Fact]
    public void J24_KeysEnemiesAndScreamerSpawnAtPointsOfTheirZones()
    {
        Play play = Level();
        string keys = play.Run("list Key Room");
        Assert.Matches(@"KeyZoneEast/KeyPoint\d/RoomKey  \[Key Room\]", keys);
        // One RoomKey comes from a point of KeyZoneEast and one from KeyPointA or KeyPointB of
        // EnemyArea. The count of exactly two rules out any extra copy.
        Assert.Matches(@"EnemyArea/KeyPoint[AB]/RoomKey  \[Key Room\]", keys);
        Assert.Equal(2, Regex.Matches(keys, "RoomKey").Count);

        string enemies = play.Run("list Enemy");
        Assert.Contains("EnemyZoneEast/EnemyAI  [Enemy]", enemies);
        Assert.Contains("WMEnemyAI  [Enemy]", enemies);
        EnemyAI ai = Find("EnemyAI").GetComponent<EnemyAI>();
        // GetComponentsInChildren also returns the zone's own transform, but the tag filter keeps
        // only WayPoint children. Assert.Equal on the arrays compares them element by element in
        // hierarchy order, so the enemy's waypoints must be this zone's points in this order.
        Transform[] zonePoints = Find("EnemyZoneEast").GetComponentsInChildren<Transform>().Where(t => t.tag == "WayPoint").ToArray();
        Assert.Equal(zonePoints, ai._WayPoint);

        Transform scrim = Find("Scrimer").transform;
        Assert.Matches(@"ScrimZone/ScrimPoint\d/Scrimer  \[ScrimerO\]", play.Run("list ScrimerO"));
        float far = Vector3.Distance(scrim.position, Player.position);
        play.Run("wait 2");
        // The screamer must close at least half the gap in 2 seconds. For example, if it starts 20
        // m from the player it must be under 10 m away afterwards.
        Assert.True(Vector3.Distance(scrim.position, Player.position) < far * 0.5f);

        play.Run("goto RoomKey", "key E", "wait 1");
        // GameObject.Find returns one of the two RoomKeys, so either key number is accepted. The
        // line must end right after the number, so that key must be the only one held.
        Assert.Matches(@"keys (20|21)\r?\n", play.Show());
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void J25_AnEnemyCatchesThePlayerRunningOffWhoRevivesAtTheCheckpointWithEnemiesSpawnedOnceAgain()
    {
        Play play = Level();
        // The player is sent to the enemy, sprints backwards for half a second, then stops. Two
        // seconds later the show output must read frozen, with health at 2.
        string caught = play.Run("goto EnemyAI", "axis Vertical -1", "hold LeftShift", "wait 0.5", "axis Vertical 0", "release LeftShift", "wait 2", "show");
        Assert.Contains("(frozen)", caught);
        Assert.Contains("health 2", caught);

        string revived = play.Run("wait 10", "show");
        // After the revive the player is back at the level's spawn point (0, 0, -20). The pattern
        // also accepts -0.00 for y.
        Assert.Matches(@"player \(0\.00, -?0\.00, -20\.00\)", revived);
        Assert.DoesNotContain("(frozen)", revived);
        // The revive does not give back the lost life.
        Assert.Contains("health 2", revived);
        string enemies = play.Run("list Enemy");
        // Exactly one of each enemy after the revive, so spawning again does not leave a second
        // copy.
        Assert.Single(Regex.Matches(enemies, "EnemyZoneEast/EnemyAI  "));
        Assert.Single(Regex.Matches(enemies, "WMEnemyAI  "));
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Theory]
    [InlineData(30, 5, false, true)]    // in the cone, in range
    [InlineData(100, 5, false, false)]  // beside it: outside its 80 degrees
    [InlineData(30, 8.5f, false, false)] // beyond its 8 m rays
    [InlineData(30, 5, true, false)]    // a wall between
    public void AnEnemySeesThePlayerOnlyInItsConeWithinRangeAndWithNothingBetween(float angle, float distance, bool wall, bool seen)
    {
        Play play = Level();
        dynamic enemy = Still("EnemyFonarAI");
        Vector3 at = Find("EnemyFonarAI").transform.position;
        Vector3 dir = Quaternion.Euler(0, angle, 0) * Vector3.forward;
        // For example, angle 30 and distance 5 put the player 2.5 m along x and 4.33 m along z
        // from the enemy.
        Player.position = at + dir * distance;
        // The wall stands halfway along the line of sight, raised 1 m so that it blocks a ray at
        // chest height.
        if (wall) Scenes.Box(Scenes.At("Wall", null, at + dir * distance / 2 + Vector3.up), new Vector3(2, 2, 0.2f));
        play.Run("wait 0.2");
        Assert.Equal(seen, (bool)enemy.ok);
        // 0.2 s is shorter than the aggro delay, so even a sighting must not have started a chase
        // yet.
        Assert.False((bool)enemy._Playeractiv);
    }

    [Fact]
    public void SightMustLastTheAggroDelayUnbrokenAndAChaseEndsFourSecondsOutOfSight()
    {
        Play play = Level();
        dynamic enemy = Still("EnemyFonarAI");
        Vector3 at = Find("EnemyFonarAI").transform.position;
        Player.position = at + new Vector3(0, 0, 5);
        play.Run("wait 0.5");
        Assert.True((bool)enemy.ok);
        Assert.False((bool)enemy._Playeractiv);
        // Stepping behind the enemy for 0.1 s breaks the sight. After returning, 0.5 s of sight is
        // not enough, but 0.7 s is. A break restarts the count, and the delay lies between 0.5 s
        // and 0.7 s.
        Player.position = at + new Vector3(0, 0, -5);
        play.Run("wait 0.1");
        Player.position = at + new Vector3(0, 0, 5);
        play.Run("wait 0.5");
        Assert.False((bool)enemy._Playeractiv);
        play.Run("wait 0.2");
        Assert.True((bool)enemy._Playeractiv);
        Assert.Contains("sound EnemyFonarAI roar", play.Show());

        // The player is moved far out of sight. Chasing makes the agent run at 5.5 even though
        // Still set its speed to 0.
        Player.position = new Vector3(10, 0, -30);
        play.Run("wait 3.5");
        Assert.True((bool)enemy._Playeractiv);
        Assert.Equal(5.5f, Find("EnemyFonarAI").GetComponent<NavMeshAgent>().speed);
        // 4.5 s after losing sight the chase is over and the enemy is back on its waypoints.
        play.Run("wait 1");
        Assert.False((bool)enemy._Playeractiv);
        Assert.True((bool)enemy._waypointActive);
    }

    [Theory]
    [InlineData("EnemyAI", false, 6, true)]        // a box drops within its 10 m
    [InlineData("EnemyAI", false, 12, false)]      // beyond them
    [InlineData("EnemySmallHiha", false, 6, true)]
    [InlineData("EnemyAI", true, 6, true)]         // the player runs up behind it, within 8 m
    [InlineData("EnemyAI", true, 10, false)]
    [InlineData("EnemySmallHiha", true, 6, true)]
    public void AnEnemyHearsADroppedBoxOrRunningStepsWithinTheirRadiusAndGoesThere(string name, bool steps, float distance, bool heard)
    {
        Play play = Level();
        dynamic enemy = Still(name);
        Vector3 at = Find(name).transform.position;
        Vector3 source;
        if (steps)
        {
            // The enemy faces +z, so the player starts behind it on -z and sprints towards it for
            // 0.2 s. The sound source is where the run ends.
            Player.position = at - new Vector3(0, 0, distance);
            play.Run("axis Vertical 1", "hold LeftShift", "wait 0.2");
            source = Player.position;
        }
        else
        {
            // The crate starts 1 m above the floor, distance metres along -x. Its Rigidbody makes
            // it fall, and its VolumeDropBox has a clip to play on landing. The 0.6 s wait covers
            // the fall.
            GameObject box = Scenes.At("Crate", null, at + new Vector3(-distance, 1, 0));
            Scenes.Box(box, new Vector3(0.5f, 0.5f, 0.5f));
            box.AddComponent<Rigidbody>();
            box.AddComponent<AudioSource>();
            box.AddComponent<VolumeDropBox>()._dropAudio = Scenes.Clip("boxDrop", 0.5f);
            play.Run("wait 0.6");
            source = box.transform.position;
        }
        Assert.Equal(heard, (bool)enemy._enemylisten);
        Vector3 to = Find(name).GetComponent<NavMeshAgent>().destination;
        // Only x and z are compared, because the agent's destination lies on the navmesh while the
        // crate or player stands at another height. A heard sound must send the enemy to within 1
        // m of its source.
        Assert.Equal(heard, Vector3.Distance(new Vector3(to.x, 0, to.z), new Vector3(source.x, 0, source.z)) < 1);
    }

    [Theory]
    [InlineData("EnemyAI", 0f, 2f)]        // freezes for _waitToPoint
    [InlineData("WMEnemyAI", 0f, 2f)]
    [InlineData("EnemyFonarAI", 0f, 2f)]
    [InlineData("EnemySmallHiha", 4f, 5f)] // runs off for timeHide
    public void TheFlashlightFreezesAnEnemyForWaitToPointOrPutsEnemySmallHihaToFlight(string name, float speed, float seconds)
    {
        Play play = Level();
        GameObject torch = Scenes.At("TorchItem", null, Player.position + new Vector3(0, 1, 2));
        Scenes.Box(torch, new Vector3(0.3f, 0.3f, 0.3f));
        // Picking up an Item whose _choseMove is _Fanarik sets AllScore.Fanaric to 1.
        torch.AddComponent<Item>()._choseMove = ChouseMove._Fanarik;
        play.Run("goto TorchItem", "key E");
        Assert.Equal(1, AllScore.Fanaric);

        GameObject go = Find(name);
        dynamic enemy = go.GetComponent<enemHealth>();
        Player.position = go.transform.position + new Vector3(-12, 0, 0);
        play.Run("look " + name, "key Mouse1");
        Assert.True((bool)enemy._fonaricHelth);
        // Right after the hit on the enemy, the player's Fonarik reports its light off.
        Assert.False(Player.GetComponent<Fonarik>()._fonarik_light);
        // Frozen it stays; in flight the Hiha keeps running from point to point (it stalled on arriving).
        Vector3 was = go.transform.position;
        // The samples span seconds minus 0.5, so the check ends before the effect wears off. For
        // example, 2 s gives 15 samples of 0.1 s, and 5 s gives 45.
        int samples = (int)((seconds - 0.5f) * 10), still = 0;
        for (int i = 0; i < samples; i++)
        {
            play.Run("wait 0.1");
            if (Vector3.Distance(was, go.transform.position) < 0.05f) still++;
            was = go.transform.position;
        }
        // A frozen enemy must be still in every sample. An enemy in flight may be still in at most
        // one.
        Assert.InRange(still, speed == 0 ? samples : 0, speed == 0 ? samples : 1);
        Assert.True((bool)enemy._fonaricHelth);
        Assert.Equal(speed, go.GetComponent<NavMeshAgent>().speed);
        play.Run("wait 1");
        Assert.False((bool)enemy._fonaricHelth);
        // One second later, about 2.5 s after the hit for the frozen enemies and about 5.5 s for
        // the one in flight, the effect is over and the agent is back at speed 2.5.
        Assert.Equal(2.5f, go.GetComponent<NavMeshAgent>().speed);
    }

    [Theory]
    [InlineData("EnemyAI")]
    [InlineData("WMEnemyAI")]
    [InlineData("EnemyFonarAI")]
    [InlineData("EnemySmallHiha")]
    public void AnEnemyThatSeesThePlayerChasesAndCatchesHimForOneLifeAndStartsItsKillSequence(string name)
    {
        Play play = Level();
        Still(name);
        GameObject go = Find(name);
        // Still keeps the enemy from walking, so catching the player 4 m ahead in its cone rests
        // on its chase run alone.
        Player.position = go.transform.position + new Vector3(0, 0, 4);
        play.Run("wait 2");
        Assert.True(FPSCharControlerPlayer._playerdead);
        Assert.Equal(2, AllScore.CurentPlayerHelth);
        // The catch switches on the camera inside the enemy for its kill sequence.
        Assert.True(go.GetComponentInChildren<Camera>().enabled);
        Assert.True(Vector3.Distance(go.transform.position, Player.position) < 1.5f);
        play.Run("wait 1");
        // A further second of the kill sequence takes no second life.
        Assert.Equal(2, AllScore.CurentPlayerHelth);
        Assert.DoesNotContain("Exception", play.Log);
    }
}
