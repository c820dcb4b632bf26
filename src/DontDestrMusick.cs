/*
 * Keeps the first instance alive across scene loads and destroys the GameObject of any later copy
 * in Awake.
 */
using UnityEngine;


public class DontDestrMusick : MonoBehaviour
{
    private static DontDestrMusick _instansMusick;

    void Awake()
    {
        if (!_instansMusick)
        {
            _instansMusick = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
