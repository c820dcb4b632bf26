/*
 * Keeps one instance across scene loads: the first is stored, a later copy's GameObject is
 * destroyed, and the stored one is marked to persist.
 */
using UnityEngine;

public class DontDestroyInventory : MonoBehaviour
{

    private static DontDestroyInventory _instansInventory;
    
    private void Awake()
    {
        if (!_instansInventory)
        {
            _instansInventory = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(_instansInventory);
    }
}
