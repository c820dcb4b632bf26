// The level's spawners, enemies with waypoints, screamers.
using UnityEngine;

public static partial class Scenes
{
    static void BuildEnemies(GameObject level)
    {
    }
}
