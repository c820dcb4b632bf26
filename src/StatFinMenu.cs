using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the end menu and the cursor as soon as the final scene starts.
/// </summary>
public class StatFinMenu : MonoBehaviour
{
    public GameObject _endMenu;
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        SActive();
    }

    void SActive()
    {
        // The end menu is optional in the inspector; if it is unassigned, only the cursor is
        // shown.
        if (_endMenu != null)
        {
            _endMenu.SetActive(true);
        }
    }
}
