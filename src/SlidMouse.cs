/*
 * Copies the SliderMouse value into AllScore._moseSpeed every frame, with no change event.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlidMouse : MonoBehaviour
{
    private Slider _slider;    
    
    void Start()
    {
        _slider = GameObject.Find("SliderMouse").GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        AllScore._moseSpeed = _slider.value;
    }
}
