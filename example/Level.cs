// The host's level scene: one working instance of each thing a level holds, standing apart so that
// their triggers do not meet. The floor is 80 x 80 around the origin; the player spawns at
// (0, 0, -20). The player's things stand at x -38..-22, the house at x -18..18 and z -10..38, the
// enemies at x 22..38.
using UnityEngine;

public static partial class Scenes
{
    static void BuildLevel()
    {
        GameObject level = Level(80, new Vector3(0, 0.05f, -20), 2, 43);

        BuildPlayerThings(level);
        BuildHouse(level);
        BuildEnemies(level);
    }
}
