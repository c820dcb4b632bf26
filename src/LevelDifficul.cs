using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelDifficul : MonoBehaviour
{
    //Каждый раз обновлять дропдаун для каждого языка
    //Public для тестов

    [Tooltip("Уровень сложности")]
    private int _difficul;
    [Tooltip("Кнопка изменения")]
    public Dropdown _dropdDiff;

    //Опции для сложности
    private List<string> difficulList;
    //переменная для смены языка
    private int _lengnow;

    public int TEST_deficult;

    public bool ChengLeng;

    private Leng_select _lengs;

    // Start is called before the first frame update
    void Start()
    {

       LangList();
    }

    /// <summary>
    /// Rebuilds the difficulty labels in the current language. Text entries 35, 77 and 36 fill
    /// slots 0, 1 and 2, and the slot index is what gets stored as AllScore.DifficultLevel.
    /// </summary>
    public void LangList()
    {
        //Так как происходит добавление через public, цикл итерирует проходит кучу раз, что вызывает повторения
        //добавили метод очитски дропытона
        List<string> difList = new List<string>();
        // Concatenating with string.Empty turns a null entry into an empty label instead of a null
        // option.
        difList.Add(string.Empty + Leng_select._langQestTextInfo[35]);
        difList.Add(string.Empty + Leng_select._langQestTextInfo[77]);
        difList.Add(string.Empty + Leng_select._langQestTextInfo[36]);
        this.difficulList = difList;
        // Cleared first because LangList runs on every language change and every difficulty pick.
        // AddOptions alone would append duplicates each time.
        this._dropdDiff.ClearOptions();
        _dropdDiff.AddOptions(difficulList);
        // The value is restored from AllScore after the rebuild, so the shown choice survives the
        // refill.
        _dropdDiff.value = AllScore.DifficultLevel;
        // Remembers the language so Update rebuilds only once per change, not every frame.
        _lengnow = Leng_select._langSelekt;
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame because nothing notifies this class when Leng_select._langSelekt
        // changes.
        if(_lengnow != Leng_select._langSelekt)
        {
            LangList();
        }
    }
    /// <summary>
    /// Текущий уровень сложности
    /// </summary>
    /// <param name="difficul">Индекс</param>
    public void DifficulNow(int difficul)
    {
        // Values outside 0 to 2 change nothing.
        switch (difficul)
        {
            case 0: 
                _dropdDiff.value = 0;
                AllScore.DifficultLevel = 0;
                TEST_deficult = 0;
                break;
            case 1:  
                _dropdDiff.value = 1;
                AllScore.DifficultLevel = 1;
                TEST_deficult = 1;
                break;
            case 2: 
                _dropdDiff.value = 2;
                AllScore.DifficultLevel = 2;
                TEST_deficult = 2;
                break;
        }
    }
    /// <summary>
    /// Смена уровня сложностиы
    /// </summary>
    public void DifficulSell()
    {
        // Stores the picked slot and then rebuilds the labels. A value outside 0 to 2 does
        // neither.
        switch (_dropdDiff.value)
        {
            case 0:
                AllScore.DifficultLevel = 0;
                TEST_deficult = 0;
                LangList();
                break;
            case 1:
                AllScore.DifficultLevel = 1;
                TEST_deficult = 1;
                LangList();
                break;
            case 2:
                AllScore.DifficultLevel = 2;
                TEST_deficult = 2;
                LangList();
                break;

        }
    }
}
