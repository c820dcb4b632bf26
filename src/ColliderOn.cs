/*
 * Keeps _colobj disabled from Start until something calls CollOn.
 */
using UnityEngine;

public class ColliderOn : MonoBehaviour
{
    public Collider _colobj;

    void Start()
    {
        _colobj.enabled = false;
    }

    public void CollOn()
    {
        _colobj.enabled = true;
    }
}
