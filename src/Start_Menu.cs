/*
 * Main-menu button handlers. A new game resets AllScore, loads scene 1 and hides the cursor.
 * Loading restores the saved values first and then opens the level whose index AllScore holds. Two
 * buttons switch the language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Start_Menu : MonoBehaviour
{
    private Leng_select _langsel;
    private SaveLoad _saveLo;

    // Start is called before the first frame update
    void Start()
    {
        _saveLo = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void StartNEWGame()
    {
    	AllScore.AllResset();
        SceneManager.LoadScene(1);
        Cursor.visible = false;
    }

    public void LoadGame()
    {
        _saveLo.LaodParametr();
        SceneManager.LoadScene(AllScore._LevelIndex);
    }

    public void RuSel()
    {
        Leng_select.RULang();
    }

    public void USSel()
    {
        Leng_select.USLang();
    }
}
