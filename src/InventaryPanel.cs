using UnityEngine;
using UnityEngine.UI;

public class InventaryPanel : MonoBehaviour
{
    [Tooltip("Спрайт для пустой ячейки")]
    public Sprite _bagrauntspr;

    //Ссылка на скрипт видимости UI и спрайт 
    private DragDropKey _dropdaunkey;

    // Start is called before the first frame update
    void Start()
    {
        // Found once. If the scene has no DragDropKey, SelectActive throws.
        _dropdaunkey = FindObjectOfType<DragDropKey>();
    }

    /// <summary>
    /// Включает ячейку 
    /// </summary>
    /// <param name="ActivNamber">Индекс ячейки</param>
    public void SelectActive(int ActivNamber)
    {
        // The index is passed through unchecked, so DragDropKey.ActivObj gets whatever the UI
        // sends.
        _dropdaunkey.ActivObj(ActivNamber);

    }
}
