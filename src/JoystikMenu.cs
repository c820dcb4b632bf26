using UnityEngine;
using UnityEngine.UI;

public class JoystikMenu : MonoBehaviour
{
    [Tooltip("Ссылка на скрипт игрока")]
    private FPSCharControlerPlayer _fpscahr;

    //Спрайт виджета присяди
    [Tooltip("Спрайт сидячего человечка")]
    public Image _boystay;
    //Спрайт виджета встать
    [Tooltip("Спрайт стоячего человечка")]
    public Image _boycrouch;

    //Кнопки
    [Tooltip("Кнопка виджета Прыжка")]
    public Image _jumpButn;
    [Tooltip("Кнопка виджета Вкл фонарика")]
    public Image _lightOn;
    [Tooltip("Кнопка виджета Выкл фонарика")]
    public Image _lightOFF;
    [Tooltip("Кнопка виджета Беги ")]
    public Image _RunButton;
    //Проверка бегает человек
    private bool runOk;
    //Цвет кнопки
    private Color _witeColor;// цвет кнопки на UI
    private Color _redcolor;//Цвет кнопки на UI.


    //Для проверки что бы свет не пропадал
    private DragDropObjects _dropdaun;

    private DragDropKey _dropKeyobj;
    //включен ли свет
    public bool _lighteactive;


    // Start is called before the first frame update
    void Start()
    {
        // Alpha 0.3 keeps the buttons see-through. RunGG tells the run state only by comparing
        // against these two colours, so the button must never take any other colour.
        _witeColor = new Color(1f, 1f, 1f, 0.3f);
        _redcolor = new Color(1f, 0f, 0f, 0.3f);
        //Запускаем бег 
        _RunButton.color = _witeColor;
        // Starts in the standing state: the standing icon is shown and the crouch icon is hidden.
        _boycrouch.enabled = false;
        // Исключили ссылки на игрока
        _fpscahr = FindObjectOfType<FPSCharControlerPlayer>();
        // Нашли ссылку на объекты для переноски
        _dropdaun = FindObjectOfType<DragDropObjects>();
        //ссылка на ключ
        _dropKeyobj = FindObjectOfType<DragDropKey>();
        //вклченен ли свет
        _lighteactive = true;

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Присесть
    /// </summary>
    public void Sitdown()
    {
        // Crouch is toggled first so the icons below reflect the new _crouchplayer value.
        _fpscahr.CrouchActiv();

        if (_fpscahr._crouchplayer)  // Приседает
        {
            _boystay.enabled = false;
            _boycrouch.enabled = true;
        }
        else
        {
            _boystay.enabled = true;
            _boycrouch.enabled = false;
        }
    }
    /// <summary>
    /// Взять предмет
    /// </summary>
    public void PushButonDrop()
    {
    }
    /// <summary>
    /// Прыгнуть
    /// </summary>
    public void PushJump()
    {
        _fpscahr.JumpActive();
    }
    /// <summary>
    /// Взять свет
    /// </summary>
    public void LightOn()
    {
        // When AllScore.Fanaric is 0, both light icons are hidden and the flag is forced false.
        // Otherwise each call flips the flag. It starts true, so the first call turns it false.
        if (AllScore.Fanaric != 0)
        {
            _lighteactive = !_lighteactive;
            if (_lighteactive)
            {
                _lightOn.enabled = true;
                _lightOFF.enabled = false;
            }
            else
            {
                _lightOFF.enabled = true;
                _lightOn.enabled = false;
            }
        }
        else
        {
            _lighteactive = false;
            _lightOFF.enabled = false;
            _lightOn.enabled = false;
        }
    }
    /// <summary>
    /// Бежать
    /// </summary>
    public void RunGG()
    {
        // The player's run and the button colour toggle separately. They stay in step only if both
        // start in the not-running state, white.
        _fpscahr.RunActive();
        if (_RunButton.color == _witeColor)
        {
            _RunButton.color = _redcolor;
        }
        else
        {
            _RunButton.color = _witeColor;
        }
    }
}
