/*
 * Drives the hand hint image, found by name at Start, through static state so any code can set
 * _handActiveB. While it is true, the image's active state flips every frame, so it blinks. When
 * it is false, the image stays hidden.
 */
using UnityEngine;

public class CursorEneble : MonoBehaviour {
    public static GameObject _handActive;
    public static bool _handActiveB;
    public GameObject _handActiveimg;

    void Start()
    {
        _handActive = GameObject.Find("handActiveRawImage");
        _handActive.SetActive(false);

    }
    private void Update()
    {
       

            HactOn();
     

    }
    public static void HactOn()
    {
        if (_handActiveB)
        {
            _handActive.SetActive(!_handActive.activeSelf);
        }
        else
        {
            _handActive.SetActive(false);
        }

    }

 
}
