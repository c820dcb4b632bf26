/*
 * Plays _activclip once through this object's AudioSource if a clip is set, then activates every
 * object in _Active and deactivates every object in _deactivObj, so an object listed in both ends
 * up inactive.
 */
using UnityEngine;

public class ActivEvent : MonoBehaviour
{
    public GameObject[] _deactivObj;
    public GameObject[] _Active;
    public AudioClip _activclip;
    public AudioClip _deactivClip;

    public void ActiveOn()
    {
        if (_activclip)
        {
            AudioSource _aSourse = GetComponent<AudioSource>();
            _aSourse.PlayOneShot(_activclip);
        }
        foreach (GameObject _gameObject in _Active)
        { _gameObject.SetActive(true); }

        foreach (GameObject _gameObject in _deactivObj)
        { _gameObject.SetActive(false); }
    }

}
