/*
 * Keeps the first instance alive across scene loads; the GameObject of any later copy is destroyed
 * in Awake.
 */
using UnityEngine;

public class DontDestroyPlayer : MonoBehaviour
{

    private static DontDestroyPlayer _instansPlayer;

    private void Awake()
    {
        if (!_instansPlayer)
        {
            _instansPlayer = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
