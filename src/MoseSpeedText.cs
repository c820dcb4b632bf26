using UnityEngine;
using UnityEngine.UI;

public class MoseSpeedText : MonoBehaviour
{
    //Скрпит изменения на тексте скорости
    Text text;

    private Slider _sl;


    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
      
        _sl = GameObject.Find("SliderMouse").GetComponent<Slider>();

    }

    // Update is called once per frame
    void Update()
    {
        
        // One decimal place, in the current culture: 4 shows "4.0" and 0.5 shows "0.5". Some
        // locales use a comma.
        text.text = _sl.value.ToString("f1");
    }
}
