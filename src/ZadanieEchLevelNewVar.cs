/*
 * Runs one level. It turns on the objects for the chosen difficulty, places the player, and
 * decides when the level is won, lost to the clock, or ended by death. Awake reads
 * LevelDifficul.TEST_deficult. Start finds scene objects by name, saves, and calls Zaderj, which
 * resets level state, takes a restore snapshot and starts the Secundum coroutine. Secundum checks
 * the collected parts every frame and, on timed levels, counts the clock down. DeadPlayer starts
 * the death path, which waits for any ad to close and then either ends the game or revives the
 * player and respawns enemies.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZadanieEchLevelNewVar : MonoBehaviour
{




    public bool _saveOnZone;
    public bool _onlyRun;
    [Tooltip("за сколько минут пройдет реальный час")]
    public int _timeSpeed;
    public float _startTime;



   [Space(20)]
    private Transform _player;
    private GameObject _spaunPlayerPoint;
    MenuGlav _menu;

    [Tooltip("сколько Деталей на уровне")] public int _DetalOnLevel;
   public GameObject _forEsyGo;
   public GameObject _forMidleGo;
   public GameObject _forHardGo;
    public static int _getDetal;
    [Tooltip("префаб Деталей")]
    int keyRecd;
    
    private ALLAudio _alladio;

    [Space(20)]
    Text _textTime;
    private Text _textInfo; 
    private bool[] _sppointacup;

    [Space(20)]
    bool _startCecundum;
    Scene _scene;
    SaveLoad _saveLoad;
    bool _levelPlus;
    public static int _alltimeGame;
    FPSCharControlerPlayer _fpschar;

    bool _nextLevOk;
    ADSmanager _adsmanager;
    [SerializeField] EnemySpoun[] _enemSp;
    [SerializeField] DetalSpoun[] _detalSp;
    [SerializeField] LocalSpaunKeySerch[] _keySp;
    [SerializeField] ScrimerSpoun[] _scrimSp;
    ADStart _adStart;


    int _newret;

    LevelDifficul _levdifficul;
    public bool _esyLevel;
    public bool _midleLevel;
    public bool _hardLevel;
    public int _textID;

    /// <summary>
    /// All three difficulty objects are turned off first, so only the matching one stays on: 0 is
    /// easy, 1 is middle, any other value is hard. A LevelDifficul must be present in the scene.
    /// </summary>
    void Awake()
    {
        _forEsyGo.SetActive(false);
        _forHardGo.SetActive(false);
        _forMidleGo.SetActive(false);


        _levdifficul = FindObjectOfType<LevelDifficul>();



        if (_levdifficul.TEST_deficult == 0)
        {
                _forEsyGo.SetActive(true);
            _esyLevel = true;
            _hardLevel = false;
             _midleLevel = false;


        }
        else if (_levdifficul.TEST_deficult == 1)
        {
                _forMidleGo.SetActive(true);
            _esyLevel = false;
             _hardLevel = false;
            _midleLevel = true;

        }
        else
        {
                _forHardGo.SetActive(true);
            _esyLevel = false;
            _hardLevel = true;
             _midleLevel = false;



        }


    }

    void Start()
    {
        GetObj();

            // Each named object must exist; only the ALLAudio under MUSIK_LEVEL may be missing,
            // which Zaderj allows for.
            _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        _menu = GameObject.Find("All MENU").GetComponent<MenuGlav>();
        _saveLoad = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();


        _spaunPlayerPoint = GameObject.Find("SpaunPlayerPoint");
        _textTime = GameObject.Find("Timer_Text").GetComponent<Text>();
        _textInfo = GameObject.Find("QText").GetComponent<Text>();

        _adStart = FindObjectOfType<ADStart>();
        _adsmanager = FindObjectOfType<ADSmanager>();

        _textInfo.enabled = false;

        _scene = SceneManager.GetActiveScene();
        AllScore._hourLevel = _scene.buildIndex;


        _startTime = 0;

        _textTime.enabled = false;

        _deadWates = DeadWates();

        // The save runs after _hourLevel holds this scene's build index, so the file records the
        // level just entered.
        _saveLoad.SaveParametr();

        Zaderj();
    }

    void Zaderj()
    {
        AllScore.LevelResset();

        _menu.FadeDarkOff();

        if (_spaunPlayerPoint != null)
        {
            _player.position = new Vector3(_spaunPlayerPoint.transform.position.x, _spaunPlayerPoint.transform.position.y, _spaunPlayerPoint.transform.position.z);
            _player.rotation = _spaunPlayerPoint.transform.rotation;
            _fpschar.StartYPos = _player.position.y;
            _fpschar.EndYPos = _player.position.y;

        }

        // Restore snapshot: the position after the move to the spawn point, the current part
        // count, and a copy of the key array, so later key pickups do not change the snapshot.
        AllScore._playerSavesPosition = _player.position;
        AllScore._detalSave = AllScore._leveldetaleGet;
        AllScore.KeySave = (bool[])InventDoorKeys.keys.Clone();


        _startCecundum = true;

        _scene = SceneManager.GetActiveScene();

        if (_alladio != null)
        {
            _alladio.ClockChime(_scene.buildIndex);
        }



        _nextLevOk = false;
        // Any difficulty other than 0 turns the clock on, so middle levels are timed too, even
        // though Awake left _hardLevel false for them.
        if (_levdifficul.TEST_deficult == 0)
        {

            _hardLevel = false;

            _textTime.enabled = false;
        }
        else
        {
                
            _hardLevel = true;

            _textTime.enabled = true;
        }

        // Stopping first keeps only one Secundum running if Zaderj is called again; it is started
        // by name so that StopCoroutine("Secundum") can end it.
        StopAllCoroutines();


        StartCoroutine("Secundum");

        _menu.ShowInformPanel(_textID, 3.5f);
    }








    void RestsrtHoure()
    {
        _menu.MRestartLevel();
    }



    /// <summary>
    /// Each frame while the menu is not paused: on timed levels the clock advances, and the level
    /// is lost at 3599 game seconds unless all _DetalOnLevel parts were taken first. _onlyRun
    /// levels can only end by the clock. Untimed levels only wait for all parts.
    /// </summary>
    IEnumerator Secundum()
    {
        _menu.FadeDarkOff();

        _startTime = 0;
        while (true)
        {
            if (!_menu.m_isPause)
            {
                if (_hardLevel)
                {
                    // One game hour passes in _timeSpeed real minutes. With 10: 3600 / 600 = 6
                    // game seconds per real second.
                    _startTime += Time.deltaTime * (3600f / (_timeSpeed * 60));

                    // The display counts down from 59:59. Example: 125 game seconds gives 59 - 2 =
                    // 57 and 59 - 5 = 54, shown as 57:54.
                    int seconds = (int)_startTime;
                    string miLe = ((59 - (seconds / 60))).ToString("D2");
                    string secLe = ((59 - (seconds % 60))).ToString("D2");
                    _textTime.text = "" + miLe + ":" + secLe;
                    _getDetal = AllScore._leveldetaleGet;

            
                    if (_onlyRun)
                    {
                        if (_startTime >= 3599)
                        {
                            RestsrtHoure();
                            StopCoroutine("Secundum");
                        }


                    }
                    else
                    {
                        if (_startTime <= 3599 && _DetalOnLevel == _getDetal)
                        {
                            // This is reached every frame once all parts are taken; NextLevel's
                            // flag lets only the first call act.
                            NextLevel();
                        }
                        else if (_startTime >= 3599 && _DetalOnLevel != _getDetal && _startCecundum)
                        {
                            RestsrtHoure();
                            StopCoroutine("Secundum");

                        }
                    }
                }
                else
                {
                    _getDetal = AllScore._leveldetaleGet;
                    if (_DetalOnLevel == _getDetal)
                    {
                        NextLevel();
                    }
                }
            }

            yield return null;
        }
    }



    /// <summary>
    /// Fades out and asks the menu to load the next level two seconds later; _nextLevOk, cleared in
    /// Zaderj, blocks repeat calls.
    /// </summary>
    void NextLevel()
    {
     if (!_nextLevOk)
        {

                _menu.FadeDarkOn();
            _menu.Invoke("NextLevel", 2f);
            _nextLevOk = true;
        }
    }



    void GameAllEnd()
    {
        _menu.GameEnd();
    }



    /// <summary>
    /// Fades out, removes every active Enemy-tagged object, runs the ad check, then starts
    /// DeadWates, which finishes the death once no ad is showing.
    /// </summary>
    public void DeadPlayer()
    {
        

        _menu.FadeDarkOn();
        
        DestrEnem();

        _adStart.Condition();

        StartCoroutine(DeadWates());
    }

    IEnumerator _deadWates;
    IEnumerator DeadWates()
    {
        // Polls once per frame until ShowTrue is false; if it is already false, UPPlaer runs in
        // the same frame.
        while (_adsmanager.ShowTrue)
        {
            yield return null;
        }

        UPPlaer();

        _deadWates = DeadWates();
        StopCoroutine(_deadWates);
    }

    /// <summary>
    /// Health at or below 0 ends the game. Otherwise the spawner lists are refreshed before the
    /// player is raised and every EnemySpoun spawns again.
    /// </summary>
    public void UPPlaer()
    {
        
        if (AllScore.CurentPlayerHelth <= 0)
        {
            GameOV();
        }
        else
        {
            GetObj();
            _fpschar.UpPlayer();
            SPounEnemy();
        }
    }

    void GameOV()
    {
        _menu.MGameOver();
    }

    /// <summary>
    /// After 2 seconds, shows the localized text for idtext for 4 seconds; idtext must be a valid
    /// index into Leng_select._langQestTextInfo.
    /// </summary>
    IEnumerator TextInfo(int idtext)
    {
        yield return new WaitForSeconds(2);

        _textInfo.enabled = true;
        _textInfo.text = "" + Leng_select._langQestTextInfo[idtext];
        yield return new WaitForSeconds(4);
        _textInfo.enabled = false;
    }

    void DestrEnem()
    {
        // Only active objects are found by tag, so inactive enemies are left in place.
        GameObject[] _enemyDestr = GameObject.FindGameObjectsWithTag("Enemy");

        for (int i = 0; i < _enemyDestr.Length; i++)
        {
            Destroy(_enemyDestr[i]);
        }
    }

    void SPounEnemy()
    {
        for (int i = 0; i < _enemSp.Length; i++)
        {
            _enemSp[i]._HendPoint = false;
            _enemSp[i].SpounEnemy();
        }
    }


    void DestrDetale()
    {
        GameObject[] _detaleDestr = GameObject.FindGameObjectsWithTag("KeyNight");

        for (int i = 0; i < _detaleDestr.Length; i++)
        {
            Destroy(_detaleDestr[i]);
        }
    }

    /// <summary>
    /// Each DetalSpoun spreads its parts again; its own checks skip zones that are missing or
    /// inactive.
    /// </summary>
    void SPounDetale()
    {
        for (int i = 0; i < _detalSp.Length; i++)
        {
            _detalSp[i].SpreadDetale();
        }
    }

    void DestrKey()
    {
        GameObject[] _KeyDestre = GameObject.FindGameObjectsWithTag("Key Room");

        for (int i = 0; i < _KeyDestre.Length; i++)
        {
            Destroy(_KeyDestre[i]);
        }
    }

    /// <summary>
    /// Each call adds one more key for every spawner whose zone is active; DestrKey removes
    /// existing keys by tag.
    /// </summary>
    void SPounKey()
    {
        for (int i = 0; i < _keySp.Length; i++)
        {
            _keySp[i].SpounLocal();
        }
    }

    void DestrScrim()
    {
        GameObject[] _DestrScrim = GameObject.FindGameObjectsWithTag("ScrimerO");

        for (int i = 0; i < _DestrScrim.Length; i++)
        {
            Destroy(_DestrScrim[i]);
        }
    }

    void SpounScrim()
    {
        for (int i = 0; i < _scrimSp.Length; i++)
        {
            _scrimSp[i].SpreadScrimer();
        }
    }

    void DestrKrisyal()
    {
        GameObject[] _DesctrKrisital = GameObject.FindGameObjectsWithTag("KristalHelthSM");

        for (int i = 0; i < _DesctrKrisital.Length; i++)
        {
            Destroy(_DesctrKrisital[i]);
        }
    }






    /// <summary>
    /// Re-scans the scene for active spawners, so the lists used on revive match the spawners
    /// present at that moment.
    /// </summary>
    void GetObj()
    {
        _enemSp = FindObjectsOfType(typeof(EnemySpoun)) as EnemySpoun[];
        _detalSp = FindObjectsOfType(typeof(DetalSpoun)) as DetalSpoun[];
        _keySp = FindObjectsOfType(typeof(LocalSpaunKeySerch)) as LocalSpaunKeySerch[];
        _scrimSp = FindObjectsOfType(typeof(ScrimerSpoun)) as ScrimerSpoun[];

    }
}
