// The level's the house: keys, doors, cabinets, lock and switch, inventory items, clock parts and box, portal, events, lamps.
using UnityEngine;

public static partial class Scenes
{
    static void BuildHouse(GameObject level)
    {
    }
}
