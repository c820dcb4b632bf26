/*
 * Flashlight that works only while AllScore.Fanaric is 1. On desktop the right mouse button
 * toggles it. In touch mode it follows JoystikMenu._lighteactive every frame and swaps that menu's
 * on and off icons. While lit, it casts a ray of length lineR from the main camera along its
 * forward axis and calls TakeDamage on an enemHealth found on a collider tagged Enemy or
 * EnemLocal.
 */
using UnityEngine;

public class Fonarik : MonoBehaviour
{

    public bool _fonarik_light;
    public GameObject _fonarik;

    RaycastHit shootHit;
    enemHealth _enemhealth;

    public bool enemfonarReact;

    public LayerMask _lyerMask;

    public float lineR = 15;
    public float rKrug = 3;

    MenuGlav _menuglav;

    public JoystikMenu _jmenu;


    // Use this for initialization
    void Start()
    {
        _menuglav = FindObjectOfType<MenuGlav>();
        _fonarik_light = false;
        _jmenu = FindObjectOfType<JoystikMenu>();
        _fonarik.SetActive(false);

    }


    void Update()
    {

        if (AllScore.Fanaric == 1)
        {
            if(_menuglav._androiOff)
            {
            if (Input.GetKeyDown(KeyCode.Mouse1))
            {

                if (_fonarik_light == true)
                {
                    _fonarik_light = false;
                    OnOff();
                }
                else
                {
                    _fonarik_light = true;
                    OnOff();
                }

            }
            }
            else
            {
              // Touch mode re-applies the state and icons on every frame instead of only on
              // change.
              if(_jmenu._lighteactive)
              {
                _fonarik_light = true;
                _jmenu._lightOn.enabled = true;
                _jmenu._lightOFF.enabled = false;
                OnOff();
              }
              else
              {
                _fonarik_light = false;
                _jmenu._lightOn.enabled = false;
                _jmenu._lightOFF.enabled = true;
                OnOff();
              }
            }
        }
        else
        {
            _fonarik.SetActive(false);
        }


        if (_fonarik_light == true)
        {

            // Ray normalizes its direction, so the reach comes from the lineR argument passed to
            // Raycast.
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * lineR);
            if (Physics.Raycast(ray, out shootHit, lineR, _lyerMask))
            {

                if (shootHit.collider.tag == "Enemy" || shootHit.collider.tag == "EnemLocal")
                {
                    _enemhealth = shootHit.collider.GetComponent<enemHealth>();
                    if (_enemhealth != null)
                    {
                        // Damage is applied once per frame while the beam rests on the enemy, so
                        // the damage rate grows with the frame rate.
                        _enemhealth.TakeDamage();
                    }
                }
            }
        }
    }
    public void OnOff()
    {
        if (_fonarik_light == true)
        {
            _fonarik.SetActive(true);
        }
        else
        {
            _fonarik.SetActive(false);
        }


    }
}
