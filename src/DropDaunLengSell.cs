using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DropDaunLengSell : MonoBehaviour
{
    [Tooltip("Выбранный язык")]
    public int langsell;
    [Tooltip("Кнопка дропдаун для смены языка")]
    public Dropdown _dropd;
    //Лист выбран Языка 
    private List<string> _langvich;
    [Tooltip("Уровень сложности, зависит от выбранного языка")]
    public LevelDifficul _leveldif;

    //Заполнение языка выбранным занчением из AllScore
    private void Start()
    {
        // The order of this list is the dropdown index order. LangNow and DRmenuSell both depend
        // on it, so reordering means changing both switches.
        _langvich = new List<string>
        {
            "English",
            "Русский",
            "Deutsch",
            "Français",
            "Español",
        };

        // Options are added before LangNow sets the value, so the chosen slot already exists.
        _dropd.AddOptions(_langvich);
        langsell = AllScore.LangSel;

        LangNow(langsell);  // Выбирает текущий язык на кнопке
        // Applies the loaded language also when the slot did not change (slot 0 fires no event).
        DRmenuSell();


        _leveldif = FindObjectOfType<LevelDifficul>();
    }





    //Заполняет кнопку Языка
    public void LangNow(int Len)
    {
        // Maps a stored language code to a dropdown slot. Codes 1 to 5 are used (1 is Russian, 2
        // is English), but the slots follow the list order in Start, so 2 goes to slot 0. Any
        // other code leaves the dropdown as it is.
        switch (Len)
        {
            case 1:  //Русский
                _dropd.value = 1;
                break;
            case 2:  //Американский
                _dropd.value = 0;
                break;
            case 3:  //Немецкий
                _dropd.value = 2;
                break;
            case 4:  // Французский
                _dropd.value = 3;
                break;
            case 5:  //Испанский
                _dropd.value = 4;
                break;

        }
    }
    //Выбирает язык при клике на кнопке 

    public void DRmenuSell()
    {
        // Reverse mapping from dropdown slot to language. Slot 0 is English and slot 1 is Russian,
        // the same order as _langvich.
        switch (_dropd.value)
        {
            case 0:  //English
                Leng_select.USLang();
                break;
            case 1: // русский
                Leng_select.RULang();
                break;
            case 2:  //Deutsch
                Leng_select.DutchLang();
                break;
            case 3:  //French
                Leng_select.FRLang();
                break;
            case 4:  // Español
                Leng_select.EspanLang();
                break;
        }
    }
}
