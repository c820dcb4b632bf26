using UnityEngine;
using UnityEngine.SceneManagement;

public class FinelMenu : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Передача на финальной сцене
    /// </summary>
    public void StepMenu()
    {
        // Build index 0 is the same scene MenuGlav.BackMainMenu loads.
        SceneManager.LoadScene(0);
    }
}
