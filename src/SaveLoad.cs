/*
 * Saves and loads settings and progress as one JSON file, save.sv, under the persistent data path.
 * SaveParametr copies the static AllScore values and the active scene's build index into a
 * PlayerDataV and overwrites the file. If a Player-tagged object was found at Start, its position
 * is saved as well. LaodParametr reads and parses that file and copies the values back into
 * AllScore only when parsing succeeds; a missing or unreadable file is replaced with a fresh save
 * of the current values.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SaveLoad : MonoBehaviour
{
   
    public GameObject _player;
    Scene _scene;
    public int _levelIndex;

    FileStream fs;
    PlayerDataV _Pldata;
    public bool saveFaleOk;

    /// <summary>
    /// JsonUtility writes only the public fields of this serializable class, so each field here
    /// maps to one JSON key.
    /// </summary>
    [System.Serializable]
    public class PlayerDataV
    {
        public float PlPosX;
        public float PlPosY;
        public float PlPosZ;

        public int LangSell;
        public bool mouseinvert;
        public float s_mouseSpeed;
        public int s_levelName;
        public int s_hourLevel;
        public bool[] s_booltmLevel;
        public int s_tmtLevel;
        public bool s_mouseinvert;

        public int _curPlayer_hells;


        public bool _removeAds;
        public int _difficultLevel;
    }

   
    void Start()
    {
    
        // The player is looked up only once here; if none is found, the saved position fields stay
        // 0.
        _player = GameObject.FindGameObjectWithTag("Player");
       
    }
    public void SaveParametr()
    {

        PlayerDataV data = new PlayerDataV();

        data.LangSell = AllScore.LangSel;
  
        _scene = SceneManager.GetActiveScene();
        _levelIndex = _scene.buildIndex;

        data.s_levelName = _scene.buildIndex;
        data.s_hourLevel = AllScore._hourLevel;
        data.s_tmtLevel = AllScore._tmtLevel;
        data.s_mouseSpeed = AllScore._moseSpeed;
        data.s_mouseinvert = AllScore._moseInvers;
        data._curPlayer_hells = AllScore.CurentPlayerHelth;
        data._removeAds = AllScore._removeAds;
        data._difficultLevel = AllScore.DifficultLevel;

        if (_player != null)
        {
            data.PlPosX = _player.transform.position.x;
            data.PlPosY = _player.transform.position.y;
            data.PlPosZ = _player.transform.position.z;

        }



        if (!Directory.Exists(Application.persistentDataPath + "/saves"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/saves");
        }

        // FileMode.Create truncates an existing file, so each save replaces the previous one.
        FileStream file = new FileStream(Application.persistentDataPath + "/saves/save.sv", FileMode.Create);
        StreamWriter writer = new StreamWriter(file);
        writer.Write(JsonUtility.ToJson(data));
        writer.Close();
    }

    public void LaodParametr()
    {

        if (File.Exists(Application.persistentDataPath + "/saves/save.sv"))
        {
  
            fs = new FileStream(Application.persistentDataPath + "/saves/save.sv", FileMode.Open);
            StreamReader reader = new StreamReader(fs);
            string json = reader.ReadToEnd();
            fs.Close();

            try
            {
                // JsonUtility throws ArgumentException on malformed text, and that case is handled
                // as if no save existed.
                _Pldata = JsonUtility.FromJson<PlayerDataV>(json);
            }
            catch (ArgumentException)
            {
                _Pldata = null;
            }

            saveFaleOk = _Pldata != null;

            if (!saveFaleOk)
            {
                // Rewriting the file with the current values leaves a valid file for the next
                // load.
                SaveParametr();
            }
        }
        else
        {
            saveFaleOk = false;
            SaveParametr();
        }
     
       
        if (saveFaleOk)
        {
            AllScore.LangSel = _Pldata.LangSell;
            AllScore._LevelIndex = _Pldata.s_levelName;
            AllScore._hourLevel = _Pldata.s_hourLevel;
            AllScore._tmtLevel = _Pldata.s_tmtLevel;
            AllScore._moseSpeed = _Pldata.s_mouseSpeed;
            AllScore._moseInvers = _Pldata.s_mouseinvert;
            AllScore.CurentPlayerHelth = _Pldata._curPlayer_hells;
            AllScore._removeAds = _Pldata._removeAds;
            AllScore.DifficultLevel = _Pldata._difficultLevel;
        }
    }
}
