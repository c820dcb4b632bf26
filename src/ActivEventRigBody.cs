using UnityEngine;

public class ActivEventRigBody : MonoBehaviour
{
    public GameObject[] _Active;
    public bool _deactivOn;

    /// <summary>
    /// Releases every listed body into physics; objects without a Rigidbody are skipped.
    /// </summary>
    public void ActiveOn()
    {
        for(int _gameObject = 0; _gameObject < _Active.Length; _gameObject++)
        
        {
            Rigidbody _active = _Active[_gameObject].GetComponent<Rigidbody>();
            if (_active != null)
            {
                _active.isKinematic = false;
            }
        }
        // After 3 seconds the bodies are frozen where they landed and their colliders are switched
        // off.
        if (_deactivOn) Invoke("Deactiv", 3f);

        
    }

    public void Deactiv()
    {
        for (int _gameObject = 0; _gameObject < _Active.Length; _gameObject++)

        {
            Rigidbody _active = _Active[_gameObject].GetComponent<Rigidbody>();
            // Assumes an object with a Rigidbody also has a Collider.
            Collider _activeColl = _Active[_gameObject].GetComponent<Collider>();
            if (_active != null)
            {
                _active.isKinematic = true;
                _activeColl.enabled = false;
            }
        }
    }
}
