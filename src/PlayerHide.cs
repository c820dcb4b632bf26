/*
 * Lets the player hide inside a trigger tagged Hide_Skaf. While inside, it stores that object's
 * SkafHide._hideCamera and shows the hide button; the H key or a call to HIdePlayer toggles
 * hiding. Hiding disables the CharacterController, movement and look, enables the stored camera,
 * and hides the joystick canvas and the panel. Unhiding reverses these steps.
 */
using UnityEngine;

public class PlayerHide : MonoBehaviour
{
    CharacterController _charcontroler;

    FPSCharControlerPlayer  _fpschar;

    CameraFPS _camFps;

    public Camera _cameraPlayer;

    public bool _hide;

    public Camera _shkhideCam;

    public bool _caratuneOk;

    public GameObject _hibuttom;

   public GameObject _allPnael;

    MenuGlav _menu;

    Fonarik _fonaric;


    // Start is called before the first frame update
    void Start()
    {
        _charcontroler = GetComponent<CharacterController>();
        _fpschar = GetComponent<FPSCharControlerPlayer> ();
        _camFps = GetComponent<CameraFPS>();
        _cameraPlayer = Camera.main;
        _hibuttom = GameObject.Find("HIDE_Button");
        _hibuttom.SetActive(false);
        _allPnael = GameObject.Find("All_PANEL");

        _menu = FindObjectOfType<MenuGlav>();

        _fonaric = GetComponent<Fonarik>();


    }

    // Update is called once per frame
    void Update()
    {

        // H works only after a hide camera has been stored by OnTriggerStay.
        if(Input.GetKeyDown(KeyCode.H) && _shkhideCam != null)
        {
            HIdePlayer();
        }

    }

    private void OnTriggerStay(Collider other)
    {
        if(other.CompareTag("Hide_Skaf"))
       {
            _shkhideCam = other.GetComponent<SkafHide>()._hideCamera;

            _hibuttom.SetActive(true);

        }
        

    }

    private void OnTriggerExit(Collider other)
    {
        // While hidden, leaving the trigger keeps the stored camera, so unhiding can still switch
        // it off.
        if(_hide == false)
       {
            _shkhideCam = null;

            _hibuttom.SetActive(false);
       }
    }

    public void HIdePlayer()
    {
        if (_hide == false)
        {
            _hide = true;
            _charcontroler.enabled = false;
            _fpschar.enabled = false;
            _camFps.enabled = false;
            _shkhideCam.enabled = true;
           _menu._JoystConvas.enabled = false;
            _allPnael.SetActive(false);
            // Clears the touch light flag, so in touch mode Fonarik turns the flashlight off on
            // its next Update.
            _fonaric._jmenu._lighteactive = false;
             

        }
        else
        {
            _hide = false;
            _charcontroler.enabled = true;
            _fpschar.enabled = true;
            _camFps.enabled = true;
            _shkhideCam.enabled = false;
            _caratuneOk = false;
            // The joystick canvas comes back only in touch mode.
            _menu._JoystConvas.enabled = !_menu._androiOff;
            _allPnael.SetActive(true);
        }
    }
}
