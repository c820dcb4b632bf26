/*
 * Releases the listed objects into physics by clearing isKinematic on each one that has a
 * Rigidbody; when _deactivOn is set, Deactiv runs three seconds later to make them kinematic again
 * and disable their colliders.
 */
using UnityEngine;

public class ActivEventRigBody : MonoBehaviour
{
    public GameObject[] _Active;
    public bool _deactivOn;

    public void ActiveOn()
    {
        for(int i = 0; i < _Active.Length; i++)
        
        {
            Rigidbody _rigbody = _Active[i].GetComponent<Rigidbody>();
            if (_rigbody != null)
            {
                _rigbody.isKinematic = false;
            }
        }
        // Invoke finds Deactiv by its name string, so renaming that method silently stops the
        // delayed freeze.
        if (_deactivOn) Invoke("Deactiv", 3f);

        
    }

    public void Deactiv()
    {
        for (int i = 0; i < _Active.Length; i++)

        {
            Rigidbody _rigbody = _Active[i].GetComponent<Rigidbody>();
            Collider _activeColl = _Active[i].GetComponent<Collider>();
            if (_rigbody != null)
            {
                _rigbody.isKinematic = true;
                _activeColl.enabled = false;
            }
        }
    }
}
