/*
 * Static table of 50 key flags shared by door and item scripts; key 0 starts owned and survives
 * RessetKeyLevel.
 */
using UnityEngine;

public class InventDoorKeys : MonoBehaviour
{ 
    public static bool[] keys = new bool[50];
    
    public bool[] proverkaKey; 

    void Update()
    {
        proverkaKey = keys;
    }
    void Start()
    {
        keys[0] = true;       
    }

    public static void RessetKeyLevel()
    {
        for (int i = 1; i < keys.Length; i++)
        {
            keys[i] = false;
        }
    }
}
