/*
 * Makes Point_Lite and _lampcolor flicker together. Each frame an integer from 0 to 1999 is drawn
 * and compared with speed, and revers swaps which side means "on".
 */
using UnityEngine;

public class LampMercanie : MonoBehaviour
{
    public GameObject Point_Lite;
    public GameObject _lampcolor;
   
    int _rang;
    public bool revers;
    public int speed=200;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        _rang = Random.Range(0, 2000);

        if (!revers)
        {
            reversOff();
        }
        else
        {
            reversOn();
        }
    }

    void reversOff()
    {
        // With speed 200, 1800 of 2000 values switch the lamp on, so it is lit about 90% of
        // frames; in reversOn it is lit only about 10%.
        if (_rang>= speed)
        {
            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);
        }
        else
        {
            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);
        }
    }
    void reversOn()
    {        
        if (_rang >= speed)
        {
            Point_Lite.SetActive(false);
            _lampcolor.SetActive(false);
        }
        else
        {
            Point_Lite.SetActive(true);
            _lampcolor.SetActive(true);
        }
    }
}
