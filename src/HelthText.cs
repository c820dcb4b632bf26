using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's current health as plain text.
/// </summary>
public class HelthText : MonoBehaviour
{
    private Text _HealthText;

    // Start is called before the first frame update
    void Start()
    {
        _HealthText = GetComponent<Text>();
        // Fills the text at once so the first frame does not show the placeholder.
        ChText();
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the text every frame, so changes to health appear without calling ChText.
        _HealthText.text = string.Empty + AllScore.CurentPlayerHelth;
    }

    public void ChText()
    {
        _HealthText.text = string.Empty + AllScore.CurentPlayerHelth;
    }
}
