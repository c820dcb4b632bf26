/*
 * Each frame copies entry texNomber of the selected table into this object's or a child's
 * TextMesh.
 */
using UnityEngine;

public class TextMeshId : MonoBehaviour
{
    public int texNomber;
    private TextMesh _textM;

    void Start()
    {
        _textM = GetComponentInChildren<TextMesh>();
    }

    void Update()
    {
        _textM.text = string.Empty + Leng_select._langQestTextInfo[texNomber];       
    }
}
