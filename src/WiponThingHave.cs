/*
 * Holds a single static int, Fanaric, shared by all instances.
 */
using UnityEngine;

[System.Serializable]
public class WiponThingHave : MonoBehaviour
{
    public static int Fanaric;
}
