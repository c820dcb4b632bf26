using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a line from the shared text table by index.
/// </summary>
public class HelpTextInfo : MonoBehaviour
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

    /// <summary>
    /// Returns quietly if called before Start has found the Text. An index outside 0..99 throws.
    /// </summary>
    public void looktext(int texNomber)
    {
        if (text !=null)
        {
            // Reads the table of the selected language.
            text.text = string.Empty + Leng_select._langQestTextInfo[texNomber];
        }
    }
}
