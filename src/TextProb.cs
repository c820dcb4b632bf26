using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows "score" followed by a counter. The counter is set to 0 in Start and never changed here, so
/// the display reads "score0".
/// </summary>
public class TextProb : MonoBehaviour
{
    public Text text;
    private int score = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Text assigned in the inspector with the Text on this object.
        text = GetComponent<Text>();
        score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        text.text = "score" + score;
    }

}
