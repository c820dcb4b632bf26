/*
 * Works as a toggle switch that drives the animator bool ActiveAnimOn and replays the object's
 * AudioSource clip in both directions. Activating can also set a door key flag in
 * InventDoorKeys.keys. With _onTime set, it fires only once.
 */
using UnityEngine;

public class ActivMany : MonoBehaviour
{
    public Animator _anim;
    bool _active;
    AudioSource _asurs;
    public GameObject[] _deactivObj;
    public bool _onTime;
    bool _ontimeOk;
	
    //для открытия двери
    public int _keyIndex;
    public Event _event;

    void Start ()
    {
        _asurs = GetComponent<AudioSource>();
    }
    
    
    public void ActionActive()
    {
        if (_onTime)
        {
            // _ontimeOk latches after the first call, so later calls do nothing.
            if (!_ontimeOk)
            {
                ActiveOn();
                _ontimeOk = true;
            }
        
        }
        else
        {
            _active = !_active;
            if (_active)
            {
                ActiveOn();
            }
            else
            {
                ActiveOff();
            }
        }
    }

    void ActiveOn()
    {
        if (_anim)
        {
            _anim.SetBool("ActiveAnimOn", true);
        }
        if (_asurs)
        {
            _asurs.Play();
        }
      
        // Index 0 means no key. Turning the switch off never clears the flag again.
        if (_keyIndex > 0)
        {
            InventDoorKeys.keys[_keyIndex] = true;
        }
    }
    
    void ActiveOff()
    {

        if (_anim)
        {
            _anim.SetBool("ActiveAnimOn", false);
        }

        if (_asurs)
        {
            _asurs.Play();
        }

    }
}
