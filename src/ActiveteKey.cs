/*
 * Marks key number _keyID as held in the static InventDoorKeys.keys table.
 */
using UnityEngine;

public class ActiveteKey : MonoBehaviour
{
    public int _keyID;

    public void KeyActiv()
    {
        InventDoorKeys.keys[_keyID] = true;
    }
}
