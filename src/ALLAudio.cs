/*
 * Plays sounds through the AudioSource on this object: a danger clip that repeats while a flag
 * stays set, and a clock chime chosen by hour. Start caches the source and stores the active
 * scene's build index in TestScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ALLAudio : MonoBehaviour {
    AudioSource _aSurse;
    public AudioClip _DengerClip;
    public AudioClip[] _clockchime;
    public bool audioDangeros;
    public bool proverkaAudio;
    Scene _scene;
    public int TestScene;
    // Use this for initialization
    void Start () {
        _aSurse = GetComponent<AudioSource>();
        _scene = SceneManager.GetActiveScene();
        TestScene = _scene.buildIndex;
    }
	
    public void DengClip()
    {
        // Works when called repeatedly: a new one-shot starts only after the last sound has ended.
        // Clearing audioDangeros stops the source.
        if (audioDangeros)
        {
            if (!_aSurse.isPlaying)
            {
                _aSurse.PlayOneShot(_DengerClip);
            }   
        }
        else
        {
            _aSurse.Stop();
        }
    }


    //звук часов
    public void ClockChime(int hour)
    {
        // hour indexes _clockchime directly. An hour at or past the array length, or an empty
        // slot, plays nothing.
        if (hour < _clockchime.Length)
        {
            if (_clockchime[hour] != null)
            {
                _aSurse.PlayOneShot(_clockchime[hour]);
            }    
        }
        
    }
}
