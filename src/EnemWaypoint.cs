using UnityEngine;

/// <summary>
/// Waypoints of a spawned enemy. EnemySpoun fills _enemySpountPoint with its spawn points, and the
/// enemy scripts read them as their patrol route in Start.
/// </summary>
public class EnemWaypoint : MonoBehaviour
{
    public Transform[] _enemySpountPoint;
}
