/*
 * Counts the active objects tagged KeyNight every frame and exposes the total in _infoDetalOnLev.
 */
using UnityEngine;

public class InfoDetaleOnLevel : MonoBehaviour
{
    public int _infoDetalOnLev;
    GameObject[] _detale;
  
    void Update()
    {

        _detale = GameObject.FindGameObjectsWithTag("KeyNight");
        _infoDetalOnLev = _detale.Length;
    }
}
