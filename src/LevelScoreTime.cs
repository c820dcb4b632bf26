using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows hours collected against total game time, for example "3/12", with both numbers in orange
/// rich text.
/// </summary>
public class LevelScoreTime : MonoBehaviour
{
    private Text _nightHourtext;

    // Start is called before the first frame update
    void Start()
    {
        _nightHourtext = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so the Text needs rich text enabled for the color tags to show.
        _nightHourtext.text = "<color=orange>" + AllScore._hourLevel + "</color>/<color=orange>" + ZadanieEchLevelNewVar._alltimeGame + "</color>";
    }
}
