/*
 * Toggles a switch-like object. Each DeistvieActive call flips between an on state and an off
 * state that undoes it. The on state sets the animator bool ActiveAnimOn true, plays the
 * activation clip and hides the listed objects. With _onTime set, every call runs the on state and
 * nothing toggles.
 */
using UnityEngine;
using UnityEngine.Events;
public class ActSobitie : MonoBehaviour
{
    public Animator _anim;
    bool _active;
    AudioSource _asurs;
    public GameObject[] _deactivObj;
    public AudioClip _activclip;
    public AudioClip _deactivClip;
    public bool _onTime;

    void Start ()
    {
        _asurs = GetComponent<AudioSource>();
    }

    public void DeistvieActive()
    {
        // _onTime skips the toggle, so _active stays false and ActiveOff is never reached.
        if (_onTime)
        {
            ActiveOn();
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
            _asurs.PlayOneShot(_activclip);
        }
        // Every entry of _deactivObj must be assigned. Each one is hidden here and shown again by
        // ActiveOff.
        foreach (var myoff in _deactivObj)
        {
            myoff.SetActive(false);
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
            _asurs.PlayOneShot(_deactivClip);
        }
        foreach (var myoff in _deactivObj)
        {
            myoff.SetActive(true);
        }
    }
}
