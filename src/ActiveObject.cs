/*
 * Runs a one-way switch when a "Player"-tagged collider enters the trigger: _onActive objects turn
 * on and _OffActive objects turn off. There is no exit handler, so the change remains afterwards.
 * Start hides only _onActive, so _OffActive keeps its scene state until the trigger fires.
 */
using UnityEngine;

public class ActiveObject : MonoBehaviour
{
    public GameObject[] _onActive;
    public GameObject[] _OffActive;

    public GameObject[] _destroiObj;

    void Start()
    {
        StartDeactiv();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player") 
        {
            ActiveOn();
            // ActiveOn runs before DeActive, so an object listed in both arrays ends up inactive.
            DeActive();
        }
    }
    void ActiveOn()
    {
        for( int i = 0; i < _onActive.Length; i++ )
        {
                
            if(_onActive[i] != null)
                {
                        _onActive[i].SetActive(true);
                }
        }
    
    }

    void DeActive()
    {
        for (int i = 0; i < _OffActive.Length; i++)
        {
            if (_OffActive[i] != null)
            {
                _OffActive[i].SetActive(false);
            }
        }
    }

    
    void DestrOb()
    {
        for (int i = 0; i < _destroiObj.Length; i++)
        {
            if (_destroiObj[i] != null)
            {
                _destroiObj[i].SetActive(true);
            }
        }
    }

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
