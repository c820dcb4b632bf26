/*
 * Holds this Rigidbody kinematic from Start until an object tagged Player enters its trigger, then
 * lets physics move it. It is never made kinematic again.
 */
using UnityEngine;

public class RigBodyActiv : MonoBehaviour
{
    Rigidbody _rigbody;
    // Use this for initialization
    void Start () {
        _rigbody = GetComponent<Rigidbody>();
        _rigbody.isKinematic = true;

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _rigbody.isKinematic = false;
        }
    }



}
