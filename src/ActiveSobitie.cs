/*
 * Switches between two opposed object groups. DeActive, which also runs at Start, hides _onActive
 * and shows _destroiObj; ActiveOn does the reverse. A "Player"-tagged collider entering the
 * trigger calls ActiveOn, and both methods are public for outside callers.
 */
using UnityEngine;

public class ActiveSobitie : MonoBehaviour
{
    public GameObject[] _onActive;

    public GameObject[] _destroiObj;

    void Start()
    {
        DeActive();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")



        { ActiveOn(); }
    }
    public void ActiveOn()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {

            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(true);
            }
        }
        // _destroiObj entries are only deactivated here, not destroyed.
        for (int i = 0; i < _destroiObj.Length; i++)
        {

            if (_destroiObj[i] != null)
            {
                _destroiObj[i].SetActive(false);
            }
        }
    }

    public void DeActive()
    {
        for (int i = 0; i < _onActive.Length; i++)
        {
            if (_onActive[i] != null)
            {
                _onActive[i].SetActive(false);
            }


        }
        for (int i = 0; i < _destroiObj.Length; i++)
        {

            if (_destroiObj[i] != null)
            {
                _destroiObj[i].SetActive(true);
            }
        }
    }





}
