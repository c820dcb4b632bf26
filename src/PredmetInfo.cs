using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Item caption box; it works the same way as HelpTextInfo.
/// </summary>
public class PredmetInfo : MonoBehaviour
{
    private Text text;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void looktext(int texNomber)
    {
        if (text != null)
        {
            // Reads the selected language. Null slots come out as empty text because of the
            // string.Empty concatenation.
            text.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
        }
    }
}
