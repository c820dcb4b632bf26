/*
 * Each frame writes entry texNomber of the selected language table into a UI Text on this object
 * or, failing that, its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextId : MonoBehaviour
{
    public int texNomber;
    private Text _textM;

    void Start()
    {
        _textM = GetComponent<Text>();
        if (_textM == null)
        {
            _textM = GetComponentInChildren<Text>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];       
    }
}
