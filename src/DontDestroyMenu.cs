/*
 * Keeps the first instance alive across scene loads; each later copy's GameObject is destroyed in
 * Awake.
 */
using UnityEngine;

public class DontDestroyMenu : MonoBehaviour
{
    private static DontDestroyMenu _instansMenu;

    void Awake()
    {
        if (!_instansMenu)
        {
            _instansMenu = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
