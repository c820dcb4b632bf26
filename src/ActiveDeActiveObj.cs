/*
 * Shows a group of objects only while a collider tagged "Player" is inside this object's trigger.
 * All of them are hidden at start. Null slots in the array are skipped.
 */
using UnityEngine;

public class ActiveDeActiveObj : MonoBehaviour
{

    public GameObject[] _activeObj;

    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < _activeObj.Length; i++)
        {
            if(_activeObj[i] != null)
            {
                _activeObj[i].SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
       // Colliders with any other tag entering or leaving change nothing.
       if(other.tag == "Player")
        { 
            for (int i = 0; i < _activeObj.Length; i++)
            {
                if (_activeObj[i] != null)
                {
                    _activeObj[i].SetActive(true);
                }
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            for (int i = 0; i < _activeObj.Length; i++)
            {
                if (_activeObj[i] != null)
                {
                    _activeObj[i].SetActive(false);
                }
            }
        }
    }
}
