/*
 * Shows the crosshair and the interaction icons based on five static flags that other scripts set.
 * Start reads the platform mode from MenuGlav, finds the drag-and-drop components and the two hand
 * images by path, and hides every icon. Each Update copies the flags into public fields so they
 * can be inspected, works out the crosshair flag, and then ActiveKursor enables or disables each
 * icon. When _androidOFF is true, the hand and key hints use their own GameObjects; otherwise the
 * shared _handTake image stands in for both.
 */
using UnityEngine;
using UnityEngine.UI;



public class ActivHand : MonoBehaviour
{
    DragDropObjects _dragdropObj;
     DragDropKey _dragdropKey;

    public GameObject _handActive, _zamok, _Pricel, _FKey, _zamokEL;
    public Image _handTake, _hand_off;
    
    /// <summary>
    /// These statics are shared by every instance and are written from outside this class. This
    /// class only writes _BoolPricel.
    /// </summary>
    public static bool _BoolHActive;
    public static bool _BoolZamok;
    public static bool _BoolPricel;
    public static bool _BoolFKey;
    public static bool _BoolZamokEL;

    /// <summary>
    /// Copies of the static flags, refreshed at the start of each Update.
    /// </summary>
    public bool H, Z, P, FK, ZEL;
    public bool _androidOFF;

    void Start()
    {
       

        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        

      _dragdropObj = FindObjectOfType<DragDropObjects>();
       _dragdropKey = FindObjectOfType<DragDropKey>();

        _handTake =   GameObject.Find("JOYSTICK_can/Hand_Take").GetComponent<Image>();
        _hand_off =   GameObject.Find("JOYSTICK_can/Hand_off").GetComponent<Image>();
        // Hides all icons, so none shows until ActiveKursor runs in the first Update.
        SswitchKursor();
        
    }

    void Update()
    {
       H = _BoolHActive;
        Z = _BoolZamok;
        P = _BoolPricel;
        FK = _BoolFKey;
        ZEL = _BoolZamokEL;

        // Because | binds tighter than &&, this reads _androidOFF && (hand or lock or key). When
        // _androidOFF is false, the crosshair therefore stays on even while a hint is shown.
        if (_androidOFF && _BoolHActive | _BoolZamok | _BoolFKey)
        {
            _BoolPricel = false;
        }
        else
        {
            _BoolPricel = true;
        }

        ActiveKursor();
        

    }

    public void SswitchKursor()
    {
        _handActive.SetActive(false);
        _zamok.SetActive(false);
        _Pricel.SetActive(false);
        _FKey.SetActive(false);
        _zamokEL.SetActive(false);
        _handTake.enabled = false;
        _hand_off.enabled = false;
        
    }

    void ActiveKursor()
    {

        // Clears the take-hand image first; the hand and key blocks below may turn it back on
        // within the same frame.
        if (! _BoolHActive && !_BoolFKey) _handTake.enabled = false;

        // An object grab shows the hand-off image. A key grab shows it only while _GrabOB is
        // active and no key hint is flagged.
        if (_dragdropObj.Grab)
        {
            _hand_off.enabled = true;
            _handTake.enabled = false;
        }
        else if(_dragdropKey.Grab)
        {    
            if (_dragdropKey._GrabOB.activeSelf && !_BoolFKey)
            {
                _hand_off.enabled = true;
            }
            else
            {
                _hand_off.enabled = false;
            }
        }
        else
        {
            _hand_off.enabled = false;
        }


        // This runs after the grab block, so in touch mode a hand hint replaces the hand-off image
        // with the take image.
        if (_BoolHActive)
        {
            if (_androidOFF)
            {
                _handActive.SetActive(true);
            }
            else
            {
                _handTake.enabled = true;
                _hand_off.enabled = false;
            }
        }
        else
        {
            _handActive.SetActive(false);
        }


        if (_BoolZamok)
        {
            _zamok.SetActive(true);
        }
        else
        {
            _zamok.SetActive(false);
        }


        // In touch mode the key hint reuses the take-hand image, and _FKey is only ever set
        // inactive.
        if (_BoolFKey)
        {
            if (_androidOFF)
            {
                _FKey.SetActive(true);

            }
            else
            {
                _handTake.enabled = true;
            }
        }
        else
        {
            _FKey.SetActive(false);
        }


        if (_BoolPricel)
        {
            _Pricel.SetActive(true);
        }
        else
        {
            _Pricel.SetActive(false);
        }

        if (_BoolZamokEL)
        {
            _zamokEL.SetActive(true);
        }
        else
        {
            _zamokEL.SetActive(false);
        }

    }
}
