/*
 * Keeps game-wide state in static fields, which survive scene loads, and offers three resets: a
 * full one for a new game, one for restarting a level, and one that returns to the last checkpoint
 * snapshot.
 */
using UnityEngine;

public class AllScore : MonoBehaviour
{
    public static bool RecShow;
    public static bool Pause;
    public static int DifficultLevel;

    public static int StartPlayerHelth=3;
    public static int CurentPlayerHelth=3;

    public static bool _removeAds = false;
    public static int _PlayerDeadForAD=0;
    public static int LangSel;
    public static bool _newGame;
    public static int _LevelIndex;
    public static Vector3 _playerSavesPosition;
    public static int Fanaric=0;
    public static bool _moseInvers;
    public static float _moseSpeed =1;
    public static int _hourLevel;
    public static int _tmtLevel;
    public static bool _crouCtr;
    public static int _leveldetaleGet;
    public static bool[] _levelComplit;
    public static int _detalSave;
    public static bool[] KeySave;

   public static void AllResset()
    {
        Fanaric = 0;
        _LevelIndex = 0;
        _hourLevel = 0;
        _leveldetaleGet = 0;
        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        Fanaric = 0;
    }
    public static void LevelResset()
    {
        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        _leveldetaleGet = 0;
    }
    public static void LevelSaveResset()
    {
        InventDoorKeys.RessetKeyLevel();
        CurentPlayerHelth = StartPlayerHelth;
        _leveldetaleGet = 0;
        _leveldetaleGet = _detalSave;
        // Cloning keeps the checkpoint snapshot separate from the live key array; a checkpoint
        // must have set KeySave first, because Clone on a null array throws.
        InventDoorKeys.keys = (bool[])KeySave.Clone();
    }
}
