/*
 * Shows _lightObj only while an object tagged Player is inside this trigger. The light starts
 * hidden, and an exit hides it again.
 */
using UnityEngine;

public class OBJLightLook : MonoBehaviour {
    public GameObject _lightObj;
    // Use this for initialization
    void Start () {
        _lightObj.SetActive(false);
    }
	
	
	void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _lightObj.SetActive(true);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _lightObj.SetActive(false);
        }
    }
}
