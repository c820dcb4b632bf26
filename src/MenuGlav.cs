using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

/// <summary>
/// Central menu controller. Pause is held in _timing, which Update copies into Time.timeScale every
/// frame, so pause code must set _timing and not Time.timeScale.
/// </summary>
public class MenuGlav : MonoBehaviour
{



    #region ПЕРЕМЕННЫЕ
    //Пауза
    [Tooltip("Время паузы")]
    public float _timing;
    [Tooltip("Пауза вкл выкл")]
    public bool m_isPause;


    //Игрок
    [Tooltip("Ссылка на управление игрока")]
    private GameObject _player;
    [Tooltip("Ссылка на контроллер игрока")]
    private FPSCharControlerPlayer _fpschar;
    [Tooltip("Ссылка на контроллер камеры")]
    private CameraFPS _camfps;
    [Tooltip("Ссылка на настроймки контроллера Player")]
    private CharacterController _plCharConntrl;
    //Конвасы
    [Tooltip("Ссылка на конвас текста")]
    public Canvas _qTextConvas;
    [Tooltip("Канвас паузы")]
    private Canvas _pauseCanvas;
    [Tooltip("Канвас помощи")]
    private Canvas _helpconvas;
    [Tooltip("Ссылка на конвас начала игры")]
    private Canvas _startMenuConvas;
    [Tooltip("Ссылка на конвас затемнения")]
    public Canvas _fadeConvas;
    [Tooltip("Канвас окончания игровой сессии")]
    public Canvas _gameOverConvas;
    [Tooltip("Канвас конца игры")]
    public Canvas _gameEndConvas;
    [Tooltip("Ссылка на конвас Слайдера")]
    private Canvas _zadanieCanvas;
    [Tooltip("Помощь от Анны")]
    private Canvas _helthConvas;
    [Tooltip("Ссылка на конвас джойстика")]
    public Canvas _JoystConvas;
    [Tooltip("Ссылка на конвас Помощь в локации")]
    private Canvas _infoCanvas;
    //Отключить рекламу
    [Tooltip("Канвас отключить рекламу")]
    private Canvas _adsRemoveCanvas;
    //МНОГОГРАННИК ХЕЛП
    [Tooltip("!!!")]
    private Canvas _textHelpConvas;
    //Скрипты
    [Tooltip("Сохранение и загрузка")]
    private SaveLoad _saveLo;
    //UI Элементы
    [Tooltip("День мыши")]
    public Toggle _mouseinvertToggle;
    [Tooltip("День присаживания")]
    public Toggle _croC;
    //тест генерации языков
    [Tooltip("Ссылка на скрипт языков")]
    private Leng_select _langsel;
    [Tooltip("Ссылка на скпит затемнения")]
    private Fading _faiding;
    [Tooltip("Скрпит звуков")]
    private ALLAudio _alladio;

    [Tooltip("Номер сцены в Build")]
    public int scenNamber;
    //Сцена на которой мы находимся?
    private Scene _scene;

    //Микшер
    [Tooltip("Микшер для звуков и музыки")]
    public AudioMixer _mastmixer;
    [Header("Для Android")]
    [Tooltip("Если True - работает мобильный")]
    public bool _androiOff;
    [Tooltip("Для теста курсора (True-курсор отключен, false курсор включен")]
    public bool _cursorOff;
    private JoystikMenu _joymenu;

    [Header("Удалить рекламу")]
    [Tooltip("Кнопка куплены ли все бустеры")]
    public GameObject _adRemoveButton;
    [Tooltip("Пауза Слайдера")]
    public bool globalPause;
    [Tooltip("Уровень сложности")]
    public int testDifficult;

    //Проверка куплено ли у игрока отключения рекламы
    private ADSCheckPurchese _adsChecPursh;

    [Tooltip("Панель меню для апетечек")]
    public GameObject _apteckaMenu;
    [Tooltip("Панель меню о существущих системах")]
    public GameObject _informPanel;
    [Tooltip("Система рекламы")]
    private ADSmanager _admanager;
    #endregion

    #region МЕТОДЫ СТАРТ И АПДЕЙТ
    /// <summary>
    /// Every path below must exist and be active when Start runs, because GameObject.Find skips
    /// inactive objects. Canvases are hidden with Canvas.enabled rather than SetActive so they stay
    /// findable.
    /// </summary>
    void Start()
    {
        _joymenu = GetComponent<JoystikMenu>();

        //Ссылка на игрока
        _player = GameObject.FindGameObjectWithTag("Player");
        // Player references stay null if nothing is tagged "Player".
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
            _camfps = _player.GetComponent<CameraFPS>();
            _plCharConntrl = _player.GetComponent<CharacterController>();
        }

        //Аудио
        _alladio = GameObject.Find("MUSIK_LEVEL").GetComponentInChildren<ALLAudio>();
        //Конвасы
        _qTextConvas = GameObject.Find("All MENU/QEST_TEXT").GetComponent<Canvas>();
        _gameOverConvas = GameObject.Find("All MENU/GAME_OVER").GetComponent<Canvas>();
        _gameEndConvas = GameObject.Find("All MENU/GAME_END").GetComponent<Canvas>();
        _pauseCanvas = GameObject.Find("All MENU/PAUSE_Convas").GetComponent<Canvas>();
        _helpconvas = GameObject.Find("All MENU/HELPconvas").GetComponent<Canvas>();
        _fadeConvas = GameObject.Find("All MENU/FADE_CONVAS").GetComponent<Canvas>();
        _zadanieCanvas = GameObject.Find("All MENU/ZADANIE_Canvas").GetComponent<Canvas>();
        _helthConvas = GameObject.Find("All MENU/Helth").GetComponent<Canvas>();
        _infoCanvas = GameObject.Find("All MENU/INFoCanvas").GetComponent<Canvas>();
        _JoystConvas = GameObject.Find("All MENU/JOYSTICK_can").GetComponent<Canvas>();
        //Сохранение и загрузка
        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading>();

        _startMenuConvas = GameObject.Find("All MENU/START_MENU").GetComponent<Canvas>();
        _adsRemoveCanvas = GameObject.Find("All MENU/AdsRemoveCanvas").GetComponent<Canvas>();
        _textHelpConvas = GameObject.Find("All MENU/TextHelpConvas").GetComponent<Canvas>();

        
        
        //Прмер кнопок меню АПтечки
        _apteckaMenu = GameObject.Find("All MENU/TextHelpConvas/Panel_Apteka");
        // Found before being deactivated. Once inactive, GameObject.Find would no longer return
        // it.
        _apteckaMenu.SetActive(false);

        //Ссылка на скрипт реклмы
        _admanager = FindObjectOfType<ADSmanager>();

        //Панель информации
        _informPanel = GameObject.Find("All MENU/TextHelpConvas/InformPanel");
        _informPanel.SetActive(false);

        //Курсор отключить для Android
        if (_androiOff)
        {
            CursorOff();
            // The mouse slider range depends on _androiOff: 0 to 4 with default 4 when true, 0 to
            // 1 with default 0.5 otherwise. This runs before LaodParametr.
            GameObject.Find("SliderMouse").GetComponent<Slider>().maxValue = 4;
            GameObject.Find("SliderMouse").GetComponent<Slider>().value = 4;

        }else
        {
            GameObject.Find("SliderMouse").GetComponent<Slider>().maxValue = 1f;
            GameObject.Find("SliderMouse").GetComponent<Slider>().value = 0.5f;
        }

        // Hides every menu canvas and clears m_isPause before saved settings load.
        AllConvasFalse();

        //Заргузка настроек
         _saveLo.LaodParametr();

        //Время набора -1 для меню
        _timing = 1;


        //Текущеая сцена выбор меню или началоб
        _scene = SceneManager.GetActiveScene();
        // The scene name must match "Start_Menu_level" exactly for the start menu to appear.
        if (_scene.name == "Start_Menu_level")
        {
            AllConvasFalse();
            _startMenuConvas.enabled = true;
            Cursor.visible = true;
            PLkmContrOFF();
            _fpschar.enabled = false;
           
        }
        else
        {
            _helthConvas.enabled = true;
            _qTextConvas.enabled = true;
            CursorOff();
        }

      
        //для ПК и мобилок
        if (!_androiOff)
        {
            _JoystConvas.enabled = true;
        }

        // The fade canvas is not part of AllConvasFalse, so it is switched on separately here.
        _fadeConvas.enabled = true;

        _adsChecPursh = FindObjectOfType<ADSCheckPurchese>();

        // A saved purchase is applied directly. Only without it is the purchase checker asked, and
        // only if one exists in the scene.
        if (AllScore._removeAds)
        {
            AdsRemove();
        }else if (_adsChecPursh!=null)
        {
            _adsChecPursh.Chekads();
        }
    }

    // Update is called once per frame
    void Update()
    {
        testDifficult = AllScore.DifficultLevel;
        //Определить текущую сцену
        _scene = SceneManager.GetActiveScene();
        scenNamber = _scene.buildIndex;

        //Глобальная пауза
        globalPause = AllScore.Pause;

        #region МЕТОДЫ ПАУЗЫ ON OFF

        // Escape toggles pause in any scene, the start menu included.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            m_isPause = !m_isPause;
            MPouse();
        }

        // Overwritten every frame. Setting Time.timeScale elsewhere lasts only until the next
        // Update.
        Time.timeScale = _timing;
        //Отключение звука при паузе


        if (_timing == 0)
        {
            SFXMix(-80f);
        }
        else
        {
            SFXMix(0);
        }



        // A hidden cursor is locked to the screen centre. A visible one is freed.
        if (Cursor.visible == false)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }

        #endregion

    }

    #endregion



    #region МЕТОДЫ ПАУЗЫ

    /// <summary>
    /// вызов паузы для Андроид
    /// </summary>
    public void PauseoOnOff()
    {
        m_isPause = !m_isPause;
        MPouse();
        
    }
    
    /// <summary>
    /// Пауза для настроек которые работают через рекламу
    /// </summary>
    public void PauseoAdsOnOff()
    {
        m_isPause = !m_isPause;
        ADSMPouse();

    }

    /// <summary>
    /// Unlike MPouse, this never sets _timing to 0, so time keeps running during an ads pause.
    /// </summary>
    public void ADSMPouse()
    {
        if (m_isPause)
        {
            if (_androiOff)
            {
                GameObject.Find("SliderMouse").GetComponent<Slider>().value = 4;
            }
          
            PLkmContrOFF();
            // Callers only use -80 for muted and 0 for normal.
            MusicMix(-80);
            SFXMix(-80);

            _pauseCanvas.enabled = true;
            Cursor.visible = true;
            PLkmContrOFF();

            AllScore.Pause = true;
        }
        else
        {


            MusicMix(0);
            _timing = 1;
            AllScore.Pause = false;
            SFXMix(0);
            _pauseCanvas.enabled = false;
            CursorOff();
            PLkmContrOn();
        }
    }

    /// <summary>
    /// Пауза при выборе настроек меню
    /// </summary>
    public void MPouse()
    {
        if (m_isPause)
        {
            if (_androiOff)
            {
                GameObject.Find("SliderMouse").GetComponent<Slider>().value = 4;
            }
           
            PLkmContrOFF();
            MusicMix(-80);
            SFXMix(-80);

            _pauseCanvas.enabled = true;

            Cursor.visible = true;
            PLkmContrOFF();

            AllScore.Pause = true;
            // Time stops on the next Update, when _timing is copied into Time.timeScale.
            _timing = 0;
        }
        else
        {


            MusicMix(0);
            _timing = 1;
            AllScore.Pause = false;
            SFXMix(0);
            _pauseCanvas.enabled = false;
            CursorOff();
            PLkmContrOn();
        }
    }


    /// <summary>
    /// Игра закончена - Ворзрыв
    /// </summary>
    public void MGameOver()
    {
        MusicMix(-80);
        SFXMix(-80);
        AllConvasFalse();
        PLkmContrOFF();
        _gameOverConvas.enabled = true;
        Cursor.visible = true;
        _alladio.audioDangeros = false;
        _alladio.DengClip();
        // Frozen time leaves UI clicks working, but any Invoke started now would wait until
        // _timing returns to 1.
        _timing = 0;


    }

    /// <summary>
    /// Перезапуск игры после проигрыша
    /// </summary>
    public void MRestGame()
    {
        // _timing goes back to 1 first because Invoke counts scaled time. At timeScale 0 the
        // delayed calls would never fire.
        _timing = 1;
        FadeDarkOn();
        // Canvases hide after 1 s and the scene reloads after 2 s, both while the fade is running.
        Invoke("MRestartLevel", 2f);
        Invoke("AllConvasFalse", 1);

    }

    /// <summary>
    /// Перезапуск уровня
    /// </summary>
    public void MRestartLevel()
    {
        StopAllCoroutines();
        // LoadScene completes on the next frame. The calls after it act on the objects of the
        // scene still shown.
        SceneManager.LoadScene(_scene.buildIndex);
        AllScore.AllResset();      


        _joymenu.LightOn();
        SFXMix(0);
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        PLkmContrOn();
        _fpschar.UpPlayer();

        
    }


    /// <summary>
    /// Вернуться в главное меню
    /// </summary>
    public void BackMainMenu()
    {
        StopAllCoroutines();
        // Time must run again before leaving, or the menu scene would start frozen.
        _timing = 1;
        AllConvasFalse();

        PLkmContrOFF();

        SFXMix(-80);
        _alladio.audioDangeros = false;
        _alladio.DengClip();
        // The canvas, cursor and fade calls below still act on this scene's objects, since the
        // load completes on the next frame.
        SceneManager.LoadScene(0);
        _startMenuConvas.enabled = true;
        Cursor.visible = true;
        FadeDarkOff();

    }

    #endregion

    #region МЕТОДЫ СТАРТ И УРОВЕНИ

    /// <summary>
    /// начало новой игры
    /// </summary>
    public void StartNEWGame()
    {
        m_isPause = false;
        // Time runs again if the menu was paused, or the scaled Invoke below would never fire.
        _timing = 1;
        FadeDarkOn();

        // Progress is reset and saved at once, before the 2 s fade finishes.
        AllScore.AllResset();
        _saveLo.SaveParametr();


        Invoke("NewGameStartSc", 2f);
    }

    /// <summary>
    /// после уровня зошли с меню новой игры
    /// </summary>
    public void NewGameStartSc()
    {
        FadeDarkOff();
        _zadanieCanvas.enabled = true;

    }

    /// <summary>
    /// Продолжить игру в другой сцене
    /// </summary>
    public void ContinNewGame()
    {
        _timing = 1;
        FadeDarkOn();
        // Always loads build index 1 after 2 s.
        Invoke("ContGm", 2f);        
        Invoke("AllConvasFalse", 1);

    }
    /// <summary>
    /// Продолжить игру вторая часть
    /// </summary>
    public void ContGm()
    {
        SceneManager.LoadScene(1);


        _joymenu.LightOn();
        SFXMix(0);
        _timing = 1;
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        PLkmContrOn();
        _fpschar.UpPlayer();
    }

    /// <summary>
    /// Загрузить игру с сохранениями
    /// </summary>
    public void LoadGame()
    {
        // Does nothing while AllScore._LevelIndex is 0, so build index 0 is never loaded as a
        // saved level.
        if (AllScore._LevelIndex !=0)
        {
        _timing = 1;
        SFXMix(0);
        FadeDarkOn();
        Invoke("LoadGemeScen", 2f);
        Invoke("AllConvasFalse", 1);
        }
    }
    public void LoadGemeScen()
    {
        _timing = 1;
        SceneManager.LoadScene(AllScore._LevelIndex);
        _joymenu.LightOn();
        SFXMix(0);
        JoyConvas();
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _qTextConvas.enabled = true;
        _helthConvas.enabled = true;
        CursorOff();
        PLkmContrOn();
        _fpschar.UpPlayer();
    }

    #endregion

    #region МЕТОДЫ ПОМОЩИ И МЕНЮ

    /// <summary>
    /// Открыть помощь
    /// </summary>
    public void HelpMenus()
    {
        _helpconvas.enabled = true;
    }

    /// <summary>
    /// Закрыть все меню помощи
    /// </summary>
    public void Backmenu()
    {
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
    }

    /// <summary>
    /// Выключает все конвасы
    /// </summary>
    private void AllConvasFalse()
    {
        // The fade, ads-removal and text-help canvases are left alone. Also clears m_isPause but
        // not _timing.
        _pauseCanvas.enabled = false;
        _helpconvas.enabled = false;
        _qTextConvas.enabled = false;
        _helthConvas.enabled = false;
        _infoCanvas.enabled = false;
        _zadanieCanvas.enabled = false;
        _startMenuConvas.enabled = false;
        _JoystConvas.enabled = false;
        _gameEndConvas.enabled = false;
        _gameOverConvas.enabled = false;
        m_isPause = false;
    }

    #endregion

    #region МЕТОДЫ ТОГИ UI И КНОПКИ
    /// <summary>
    /// Инвертировать мышь
    /// </summary>
    public void MouseInvert()
    {
        // Writes both the saved setting and the camera's static flag, so the change takes effect
        // without a reload.
        if (_mouseinvertToggle.isOn == true)
        {
            AllScore._moseInvers = true;
            CameraFPS._invetmouse = true;
        }
        else
        {
            AllScore._moseInvers = false;
            CameraFPS._invetmouse = false;
        }
    }
    /// <summary>
    /// Включить, выключить пербежку
    /// </summary>
    public void CrouchCH()
    {
        if (_croC.isOn == true)
        {
            // This field name starts with a Cyrillic letter. Typing a Latin "c" names a different
            // member.
            AllScore._crouCtr = true;
        }
        else
        {
            AllScore._crouCtr = false;
        }
    }

    public void RuSel()
    {
        Leng_select.RULang();
    }

    public void USSel()
    {
        Leng_select.USLang();
    }
    #endregion

    #region МЕТОДЫ ПРИ СМЕНЕ УРОВНЯ

    /// <summary>
    /// Следующий уровень
    /// </summary>
    public void NextLevel()
    {
        _scene = SceneManager.GetActiveScene();
        // Next build index. Example: with 4 scenes in Build Settings, leaving index 3 gives 4,
        // which is not below 4, so GameEnd runs instead.
        int _buildindex = _scene.buildIndex + 1;
        if (_buildindex < SceneManager.sceneCountInBuildSettings)
        {
            // Set before the load so the carried item is hidden on the switch.
            _fpschar._flip = true;// флип для переноса, спрятать предмет

            SceneManager.LoadScene(_buildindex);
            // The reset and save run in this frame, before the next scene has loaded.
            AllScore.LevelResset();
            _saveLo.SaveParametr();
        }
        else
        {
            GameEnd();
        }
    }

    /// <summary>
    /// Найти игрока (работает в классе)
    /// </summary>
    private void FindPlayer()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        if (_player != null)
        {
            _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        }
    }

    /// <summary>
    /// Конец игры и вызов конвас
    /// </summary>
    public void GameEnd()
    {
        // Pause is forced on through MPouse, which freezes time and mutes sound, before the end
        // canvas is shown.
        m_isPause = true;
        MPouse();
        FadeDarkOff();
        _gameEndConvas.enabled = true;
    }
    #endregion

    #region МЕТОДЫ ЯЗЫКА

    /// <summary>
    /// Выход из игры
    /// </summary>
    public void ExitGame()
    {
        // Saves only outside build index 0. _scene is refreshed every Update.
        if (_scene.buildIndex !=0)
        {
        _saveLo.SaveParametr();
        }
        
        Application.Quit();
    }

    #endregion

    #region МЕТОДЫ СЛАЙДЕРОВ И ЕДЕРОВ

    /// <summary>
    /// Закрыть меню помощи
    /// </summary>
    public void CloseHelpMenu()
    {
        _helpconvas.enabled = false;
    }

    #endregion

    #region Микшер

    /// <summary>
    /// Момент музыки
    /// </summary>
    /// <param name="MuVol"> настройки в %</param>
    public void MusicMix(float MuVol)
    {
        // The string must match the mixer's exposed parameter name. The value is passed on
        // unchanged.
        _mastmixer.SetFloat("MusikVol", MuVol);
    }

    /// <summary>
    /// Момент звуков
    /// </summary>
    /// <param name="sfxVol"> настройки в %</param>
    public void SFXMix(float sfxVol)
    {
        // The exposed parameter is spelled "SoundEffectVoll" and must match the mixer exactly.
        _mastmixer.SetFloat("SoundEffectVoll", sfxVol);
    }

    //Затупение экрана

    /// <summary>
    /// Каждый раз запускать при начале новой станции или уровня и снятие затемения
    /// </summary>
    public void FadeDarkOn()
    {
        // Skipped quietly when no "FadeImag" was found.
        if (_faiding != null)
        {
            _faiding.FOn();
        }
    }

    /// <summary>
    /// Снятие затемнения
    /// </summary>
    public void FadeDarkOff()
    {
        if (_faiding != null)
        {
            _faiding.Foff();
        }
    }

    #endregion

    #region МЕТОДЫ КОНТРОЛЛЕРА

    /// <summary>
    /// Отклю игрока
    /// </summary>
    public void PLkmContrOFF()
    {
        // The CharacterController is disabled too, so the player cannot be moved while the menu is
        // open.
        _camfps.enabled = false;
        _plCharConntrl.enabled = false;
        _fpschar.enabled = false;
    }

    /// <summary>
    /// Включить контроллер игрока 
    /// </summary>
    public void PLkmContrOn()
    {
        _camfps.enabled = true;
        _fpschar.enabled = true;
        _plCharConntrl.enabled = true;
    }

    /// <summary>
    /// Для тестов отключение курсора
    /// </summary>
    private void CursorOff()
    {
        // Hides the cursor only when _cursorOff and _androiOff are both true. Otherwise visibility
        // is left as it was.
        if (_cursorOff)
        {
            if (_androiOff)
                Cursor.visible = false;
        }
    }

    /// <summary>
    /// Для android
    /// </summary>
    private void JoyConvas()
    {
        // The joystick canvas is hidden when _androiOff is true, the same rule Start uses.
        if (_androiOff)
        {
            _JoystConvas.enabled = false;
        }
        else
        {
            _JoystConvas.enabled = true;
        }
    }

    #endregion

    #region Реклама

    /// <summary>
    /// Убрать рекламу
    /// </summary>
    public void AdsRemove()
    {
        // The flag is saved immediately. Start also calls this when the flag was already saved,
        // which saves again.
        AllScore._removeAds = true;
        _adRemoveButton.SetActive(false);
        _adsRemoveCanvas.enabled = false;        
        _saveLo.SaveParametr();
    }

    /// <summary>
    /// Открыть конвас с надписью хочешь убрать рекламу
    /// </summary>
    public void ADSRemoveButn()
    {
        _adsRemoveCanvas.enabled = true;
    }

    /// <summary>
    /// Выключить конвас с надписью хочешь убрать рекламу
    /// </summary>
    public void ADSRemoveButnOFF()
    {
        _adsRemoveCanvas.enabled = false;
    }
    #endregion


    #region Методы меню Апетечки
    /// <summary>
    /// показываем панель меню с апетечками
    /// </summary>
    public void GetLifeAptechkaOnMenu()
    {        
        _apteckaMenu.SetActive(true);
        // Clears a static flag on ActivHand each time the panel opens.
        ActivHand._BoolHActive = false;
    }



    /// <summary>
    /// Отключаем панель меню с аптечками
    /// </summary>
    public void GetLifeAptechkaOfMenu()
    {
        _apteckaMenu.SetActive(false);
    }

    /// <summary>
    /// Показать рекламу за аптечку в меню
    /// </summary>
    public void ShowRevordVideo()
    {      
        _admanager.ShowRewardBasedVideo();
        // The panel closes as soon as the video call returns.
        GetLifeAptechkaOfMenu();
    }

    /// <summary>
    /// Показать панель с информацией
    /// </summary>
    /// <param name="TextId -ИД текста"></param>
    /// <param name="closeTime -Время панели активности"></param>
    public void ShowInformPanel(int TextId, float closeTime = 1.5f)
    {
        // TextId indexes Leng_select._langQestTextInfo. closeTime is in scaled seconds, so while
        // _timing is 0 the panel stays open.
        _informPanel.SetActive(true);
        Text _infText = _informPanel.GetComponentInChildren<Text>();
        _infText.text =string.Empty+ Leng_select._langQestTextInfo[TextId];
        // An earlier timer is cancelled, so it cannot close this newer message early.
        CancelInvoke("InfopanelClose");
        Invoke("InfopanelClose", closeTime);


    }
    /// <summary>
    /// деактивировать окно
    /// </summary>
    public void InfopanelClose()
    {
        _informPanel.SetActive(false);
    }
    #endregion
}
