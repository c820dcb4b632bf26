// The host's level scene: one working instance of each thing a level holds, standing apart so that
// their triggers do not meet.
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
    }
}
