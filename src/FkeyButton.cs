/*
 * Keeps _fkeyPress true while the F action is held, taking input from one of two sources chosen by
 * MenuGlav._androiOff: the F key when the flag is true, or pointer down and up on this UI element
 * when it is false. MenuGlav is looked up once in Start, so it must be in the scene before any
 * input arrives.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FkeyButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [Tooltip("Клавиша нажата")]
    public bool _fkeyPress;

    [Tooltip("Все меню и настройки")]
    private MenuGlav _galvmenu;
    // Use this for initialization
    void Start()
    {
        _galvmenu = FindObjectOfType<MenuGlav>();
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown and GetKeyUp each fire for one frame only, so the flag stays set in the
        // frames between them.
        if (_galvmenu._androiOff)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                _fkeyPress = true;
            }
            if (Input.GetKeyUp(KeyCode.F))
            {
                _fkeyPress = false;
            }
        }
    }

    //------------------------------------------------------------------------------------------------------
    // PUBLIC METHODS
    //------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Нажатие клавиши на андроиде
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (!_galvmenu._androiOff)
        {
            _fkeyPress = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!_galvmenu._androiOff)
        {
            _fkeyPress = false;
        }

    }
}
