/*
 * Turns the _onActive objects on while a "Player"-tagged collider is inside this trigger and off
 * when it leaves. StartDeactiv hides them at start, and null entries are skipped.
 */
using UnityEngine;

public class ActiveLight : MonoBehaviour
{
    public GameObject[] _onActive;

    void Start()
    {
        StartDeactiv();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ActiveOn();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
          DeActive();
        }
    }


    void ActiveOn()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {

            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(true);
            }
        }

    }
    void DeActive()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Has the same effect as DeActive; it is called only from Start.
    /// </summary>
    void StartDeactiv()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(false);
            }
        }
    }
}
