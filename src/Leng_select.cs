/*
 * Picks the active language code at startup and points the shared static table _langQestTextInfo
 * at the matching string array, which TextId, TextMeshId and the info panels index by number.
 * Awake keeps a stored nonzero AllScore.LangSel, otherwise derives a code from the system language
 * and writes it back, and the *Lang methods switch the code later and reselect the table.
 */
using UnityEngine;

public class Leng_select : MonoBehaviour
{
    public int ty;

    /// <summary>
    /// Current language code: 1 picks TextRU, 2 TextUS, 3 TextDE, 4 TextFR, 5 TextES, matching the
    /// cases in SelectLang.
    /// </summary>
    public static int _langSelekt;
    public static string[] _langQestTextBig;
    public static string[] _langQestTextSmall;
    public static string[] _langQestTextInfo;
    private DropDaunLengSell _dropdn;

    private void Awake()
    {
        _langSelekt = AllScore.LangSel;
        // Zero means no language is stored yet; for example a Russian system language gives code
        // 1, and any language not listed falls back to 2.
        if (AllScore.LangSel == 0)
        {
            if (Application.systemLanguage == SystemLanguage.Russian)
            {
                _langSelekt = 1; AllScore.LangSel = 1;
            }
            else if (Application.systemLanguage == SystemLanguage.German)
            {
                _langSelekt = 3; AllScore.LangSel = 3;
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                _langSelekt = 4; AllScore.LangSel = 4;
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                _langSelekt = 5; AllScore.LangSel = 5;
            }
            else
            {
                _langSelekt = 2; AllScore.LangSel = 2;
            }
        }
        else
        {
            _langSelekt = AllScore.LangSel;
        }
        
        SelectLang();
    }

    // Update is called once per frame
    private void Update()
    {
        ty = _langSelekt;
    }

    public static void SelectLang()             //function for possible expansion
    {
        // A code outside 1 to 5 matches no case and leaves the table reference as it was.
        switch (_langSelekt)
        {
            case 1:
                // Only the array reference is stored, so entries that TextRU.Awake fills in later
                // still show up through this field.
                _langQestTextInfo = TextRU.RemText;

                break;
            case 2:
                _langQestTextInfo = TextUS.RemText;

                break;
            case 3:
                _langQestTextInfo = TextDE.RemText;

                break;
            case 4:
                _langQestTextInfo = TextFR.RemText;
                break;
            case 5:
                _langQestTextInfo = TextES.RemText;
                break;
        }
    }

    public static void USLang()
    {
        _langSelekt = 2;  AllScore.LangSel = 2;
        SelectLang();
    }

    public static void RULang()
    {
        _langSelekt = 1;  AllScore.LangSel = 1;
        SelectLang();
    }
    
    public static void DutchLang()
    {
        _langSelekt = 3; AllScore.LangSel = 3;
        SelectLang();
    }

    public static void FRLang()
    {
        _langSelekt = 4;  AllScore.LangSel = 4;
        SelectLang();
    }

    public static void EspanLang()
    {
        _langSelekt = 5; AllScore.LangSel = 5;
        SelectLang();
    }
}
