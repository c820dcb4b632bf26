/*
 * Opens or closes a door on each DoorActive call by setting the animator bool DoorOpen and playing
 * the matching clip. _doorOpn holds the current state and can be preset in the inspector.
 */
using UnityEngine;

public class DoorOpenOnEvent : MonoBehaviour {
    Animator _anim;
    public AudioClip _ClipOpen;
    public AudioClip _clipClose;
    AudioSource _asurs;
    public bool _doorOpn;
    void Start () {
        _anim = GetComponent<Animator>();
        _asurs = GetComponent<AudioSource>();

    }
	public void DoorActive()
    {
        if (!_doorOpn)
        {
            _anim.SetBool("DoorOpen",true);
            _asurs.PlayOneShot(_ClipOpen);
            _doorOpn = true;
        }
        else
        {
            _anim.SetBool("DoorOpen", false);
            _asurs.PlayOneShot(_clipClose);
            _doorOpn = false;
        }

    }
   
}
