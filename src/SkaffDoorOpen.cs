/*
 * Opens and closes either a hinged door (_door set), by rotating it, or a drawer, by sliding it,
 * in per-frame steps run as coroutines. Reaction detects a new press of the E key or the on-screen
 * take button against its previous call. It then checks the lock through ZamokOk against
 * InventDoorKeys.keys[ZamokIndex] and starts the opening or closing coroutine. The component
 * disables itself at Start and again four seconds after Reaction calls. Anything entering its
 * trigger stops the motion where it is.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
public class SkaffDoorOpen : MonoBehaviour
{
   
    /// <summary>
    /// Refers to this same component and is used to switch it off.
    /// </summary>
    SkaffDoorOpen _skafscript;
    [Tooltip("Отметить если вешаеться на дверь")]
    public bool _door;
    [Tooltip("Угол поворота Двери")]
    public int _angldoor = 90;
    [Tooltip("открыть в другую сторону")]
    public bool _invertDoor;
    public bool _notClose;
    public bool _colliderOff;
    public bool _XRotate;
    public bool _xPosition;
    [Tooltip("на сколько выдвенуть ящик по оси Z")]
    public float _positionLeght = 0.5f;
    [Tooltip("скорость с каторой выдвигается ящик")]
    public float _speed = 7;
    AudioSource _asurs;
    public AudioClip[] _audioClip;
    /// <summary>
    /// Counts degrees for doors and distance for drawers, and is 0 when closed.
    /// </summary>
    float _progress;
    bool _caratuneStop;

    public bool _open;
   
    /// <summary>
    /// Records the direction last started, read when a trigger stops the motion.
    /// </summary>
    bool _opennow;
    bool _openfalse;
    bool _closeFalse;
    public int ZamokIndex;
    /// <summary>
    /// Once true on an ordinary lock it stays true. Electric locks recompute it on every call.
    /// </summary>
    bool doorActiv;
    public bool test;
    bool screnable;
    bool _pushButn;
    FixedButton _fibutton;
    bool _pushNow;
    bool _androidOFF;
    Item _item;
    public UnityEngine.Events.UnityEvent _event;
    ListenSaund _listner;
    public bool _useEvent;
    public float _eventwaiteTime = 0.5f;
    public float _distansSaund = 15;
    // Use this for initialization
    void Start()
    {
        
        
        _item = GetComponent<Item>();
        // Copied once at Start, so later changes in MenuGlav are not seen here.
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        _skafscript = GetComponent<SkaffDoorOpen>();
        _skafscript.enabled = false;
        _fibutton = GameObject.Find("Hand_Take").GetComponent<FixedButton>();
        _asurs = GetComponent<AudioSource>();
        if (_asurs == null)
        {
            _asurs = GetComponentInParent<AudioSource>();
        }
        _listner = FindObjectOfType<ListenSaund>();
    }
    // Update is called once per frame
    void Update()
    {
      
    }
    public void ZamokOk()
    {
        // An electric lock re-checks the key on every call, so losing the key locks it again and
        // sets ActivHand._BoolZamokEL as the locked hint.
        if (_item != null && _item._choseMove == ChouseMove.Electr_zamok)
        {
            if (InventDoorKeys.keys[ZamokIndex])
            {

                ActivHand._BoolHActive = true;
                doorActiv = true;
                ActivHand._BoolZamokEL = false;
            }
            else
            {

                ActivHand._BoolHActive = false;
                ActivHand._BoolZamokEL = true;
                doorActiv = false;

            }
        }
        else
        {
            if (!doorActiv)
            {
                if (InventDoorKeys.keys[ZamokIndex])
                {
                    // With _useEvent set, the first press with the key only fires _event and
                    // clears _useEvent, leaving doorActiv false. The next press takes the else
                    // branch and unlocks.
                    if (_useEvent)
                    {
                        _event.Invoke();
                        Invoke("WaitEvent", _eventwaiteTime);
                        _useEvent = false;
                    }
                    else
                    {
                        ActivHand._BoolHActive = true;
                        doorActiv = true;
                        ActivHand._BoolZamok = false;
                    }
                }
                else
                {
                    ActivHand._BoolHActive = false;
                    ActivHand._BoolZamok = true;
                    doorActiv = false;
                  
                }
            }
        }
    }
    public void WaitEvent()
    {
        _useEvent = false;

    }
    public void Reaction()

    {
        // A door that is open and may not close shows no hand hint and ignores presses.
        if (_open && _notClose)
        {
            ActivHand._BoolHActive = false;
        }
        else
        {
            ActivHand._BoolHActive = true;
            // When _androidOFF is true, the E key is read. Otherwise the on-screen take button's
            // held state is read.
            if (_androidOFF)
            {
                _pushNow = Input.GetKeyDown(KeyCode.E);
            }
            else
            {
                _pushNow = _fibutton.Pressed;
            }
            // _pushButn is set only after a press that starts a motion and is cleared once nothing
            // is pressed, so a held press acts once. A locked press leaves it clear, so holding
            // keeps retrying the lock.
            if (!_pushButn && _pushNow)
            {
                ZamokOk();
                if (doorActiv == true )
                {
                    _pushButn = true;
                    if (_door)
                    {
                        if (_open)
                        {

                            // Starting coroutines by name lets the opposite one be stopped by
                            // name. This reverses a motion midway, continuing from the current
                            // _progress.
                            StartCoroutine("CloseDoor");
                            StopCoroutine("OpenDoor");


                        }
                        else
                        {

                            StartCoroutine("OpenDoor");
                            StopCoroutine("CloseDoor");
                        }

                    }
                    else if (_open)
                    {
                        StartCoroutine("Closejshik");
                        StopCoroutine("Openjshik");
                    }
                    else
                    {
                        StartCoroutine("Openjshik");
                        StopCoroutine("Closejshik");
                    }

                }
               
            }
            // Releasing the press also clears the locked hint.
            if (!_pushNow)
            {
                ActivHand._BoolZamok = false;
                _pushButn = false;
            }
        }
        // Each call queues SCROFF four seconds later, which disables the component.
        Invoke("SCROFF", 4);
    }
    void OnTriggerEnter(Collider other)
    {
        // When anything not tagged ScrimPugalo enters the trigger, the running motion stops and
        // _open is set to the direction it was heading, so the next press reverses it.
        if (_skafscript && other.tag != "ScrimPugalo")
        {
            if (_door)
            {
                if (_opennow)
                {
                    StopCoroutine("OpenDoor");
                    _caratuneStop = true;
                  
                    _open = true;
                }

                else
                {

                    StopCoroutine("CloseDoor");
                    _caratuneStop = true;
                  
                    _open = false;
                }
            }
            else
            {
               // Drawers do the same, choosing which coroutine to stop by _opennow.
               StopCoroutine(_opennow ? "Openjshik" : "Closejshik");
                _caratuneStop = true;
              
                _open = _opennow;
            }       
      }

    }
    void OnTriggerExit(Collider other)
    {
       
        _caratuneStop = false;
    }

    IEnumerator Openjshik()
    {
        _opennow = true;
        _asurs.PlayOneShot(_audioClip[0]);
        // Reports the sound's position and the range _distansSaund to the ListenSaund found at
        // Start.
        _listner.ChangPosition(transform.position,_distansSaund);
        // Each frame moves 0.01 × _speed along local X or Z. With _speed 7 and _positionLeght 0.5
        // that is 0.07 per frame, reaching 0.56 after 8 frames, so the drawer can travel slightly
        // past _positionLeght.
        while (_progress < _positionLeght)
        {
            _progress += 0.01f * _speed;
            if (_xPosition)
            {
                transform.Translate(new Vector3(0.01f * _speed, 0, 0));
            }
            else
            {
                transform.Translate(new Vector3(0, 0, 0.01f * _speed));
            }

            yield return null;
        }
        _open = true;
    }

    IEnumerator Closejshik()
    {
        _opennow = false;
        _asurs.PlayOneShot(_audioClip[1]);
        _listner.ChangPosition(transform.position, _distansSaund);
        // Closing steps back by the same amount until _progress is no longer above 0.
        while (_progress > 0f)
        {
            _progress -= 0.01f * _speed;
            if (_xPosition)
            {
                transform.Translate(new Vector3(-0.01f * _speed, 0, 0));
            }
            else
            {
                transform.Translate(new Vector3(0, 0, -0.01f * _speed));
            }
            yield return null;
        }
        _open = false;
    }
    IEnumerator OpenDoor()
    {
        if (_asurs != null)
        {
            // Doors play clip 1 to open and clip 0 to close. Drawers use clip 0 to open and clip 1
            // to close.
            _asurs.PlayOneShot(_audioClip[1]);
            _listner.ChangPosition(transform.position, _distansSaund);
        }
           
        // The door turns _speed degrees per frame. With _speed 7 and _angldoor 90 it takes 13
        // frames and ends at 91 degrees, and CloseDoor turns back the same 13 steps to 0.
        while (_progress < _angldoor)
        {
            _opennow = true;
            _progress += 1f * _speed;

            // The rotation axis is local Y, or local X with _XRotate. _invertDoor reverses the
            // direction, and CloseDoor mirrors these signs.
            if (!_XRotate)
            {
                if (_invertDoor)
                {
                    transform.Rotate(-Vector3.up * 1f * _speed);
                }
                else
                {
                    transform.Rotate(Vector3.up * 1f * _speed);
                }
               
            }
            else
            {
                if (_invertDoor)
                {
                    transform.Rotate(-Vector3.right * 1f * _speed);
                }
                else
                {
                    transform.Rotate(Vector3.right * 1f * _speed);
                }
            }
            // With _colliderOff, the collider turns off once the door passes 85 degrees and is not
            // turned back on here.
            if (_colliderOff && _progress > 85)
            {
                GetComponent<Collider>().enabled = false;
                test = true;
            }
            yield return null;
        }
        _open = true;
    }
    IEnumerator CloseDoor()
    {
        _listner.ChangPosition(transform.position, _distansSaund);
        _opennow = false;
        bool _clnot = false;
        // A _notClose door opened past 85 degrees stops all coroutines and skips the closing loop,
        // so it stays open and _open is left as it was.
        if (_notClose && _progress > 85)
        {
            _clnot = true;
            StopAllCoroutines();
        }
        if(_clnot == false)
        {
            if (_asurs != null)
            {
                _asurs.PlayOneShot(_audioClip[0]);
            }
        while (_progress > 0f)
        {
            _progress -= 1f * _speed;

            if (!_XRotate)
            {
                    if (_invertDoor)
                    {
                        transform.Rotate(Vector3.up * 1f * _speed);
                    }
                    else
                    {
                        transform.Rotate(-Vector3.up * 1f * _speed);
                    }
                }
            else
            {
                    if (_invertDoor)
                    {
                        transform.Rotate(Vector3.right * 1f * _speed);
                    }
                    else
                    {
                        transform.Rotate(-Vector3.right * 1f * _speed);
                    }               
            }

            yield return null;
        }
        _open = false;
        }
    }
    void SCROFF()
    {
        _skafscript.enabled = false;
    }
 
}
