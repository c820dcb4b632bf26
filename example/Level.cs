// The host's level scene: one working instance of each thing a level holds, standing apart so that
// their triggers do not meet. The floor is 80 x 80 around the origin; the player spawns at
// (0, 0, -20). The player's things stand at x -38..-22, the house at x -18..18 and z -10..38, the
// enemies at x 22..38.
using UnityEngine;

public static partial class Scenes
{
    static void BuildLevel()
    {
        Box(At("Floor", null, new Vector3(0, -0.5f, 0)), new Vector3(80, 1, 80));
        At("SpaunPlayerPoint", null, new Vector3(0, 0.05f, -20));

        GameObject level = Obj("LEVEL");
        ZadanieEchLevelNewVar zadanie = level.AddComponent<ZadanieEchLevelNewVar>();
        zadanie._forEsyGo = Obj("Easy", level.transform);
        zadanie._forMidleGo = Obj("Middle", level.transform);
        zadanie._forHardGo = Obj("Hard", level.transform);
        zadanie._DetalOnLevel = 2;
        zadanie._timeSpeed = 10;
        zadanie._textID = 43;

        BuildPlayerThings(level);
        BuildHouse(level);
        BuildEnemies(level);
    }
}
