/*
 * Holds an AudioMixer reference assigned in the Inspector and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    public AudioMixer _audioMixer;

}
