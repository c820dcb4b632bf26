// The level's the player's things: ladder, wardrobe, crate, health pickups, flashlight, fall.
using UnityEngine;

public static partial class Scenes
{
    static void BuildPlayerThings(GameObject level)
    {
    }
}
