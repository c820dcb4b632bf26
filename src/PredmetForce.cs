using UnityEngine;

public class PredmetForce : MonoBehaviour
{
    GameObject _player;
    Rigidbody _rigbody;

    // Start is called before the first frame update
    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
    }

    public void OnMouseDown()
    {
        // Pushes the object backward with a fixed force of 500 when clicked and lets it fall.
        _rigbody.AddForce(-transform.forward*500f);
        _rigbody.useGravity = true;
    }
}
