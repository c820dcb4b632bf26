/*
 * Redraws three heart slots every frame from AllScore.CurentPlayerHelth: slot n shows the full
 * heart when health is at least n, and the grey heart otherwise.
 */
using UnityEngine;

public class PlayerHealthImage : MonoBehaviour
{
    [Tooltip("Контейнер на UI полное сердце")]
    public GameObject ImgLife1;
    [Tooltip("Контейнер на UI полное сердце")]
    public GameObject ImgLife2;
    [Tooltip("Контейнер на UI полное сердце")]
    public GameObject ImgLife3;
    [Tooltip("Контейнер на UI сердце серый")]
    public GameObject GRpic1;
    [Tooltip("Контейнер на UI сердце серый")]
    public GameObject GRpic2;
    [Tooltip("Контейнер на UI сердце серый")]
    public GameObject GRpic3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each slot is checked separately, so the result does not depend on earlier frames. For
        // example, health 2 shows slots 1 and 2 full and slot 3 grey. Health 0 or below shows all
        // three grey, and any value above 3 shows all three full.
        int helth = AllScore.CurentPlayerHelth;        
        if (helth >= 3)
        {
            ImgLife3.SetActive(true);
            GRpic3.SetActive(false);
        }
        else
        {
            ImgLife3.SetActive(false);
            GRpic3.SetActive(true);
        }
        if (helth >= 2)
        {
            ImgLife2.SetActive(true);
            GRpic2.SetActive(false);
        }
        else
        {
            ImgLife2.SetActive(false);
            GRpic2.SetActive(true);
        }
        if (helth >= 1)
        {
            ImgLife1.SetActive(true);
            GRpic1.SetActive(false);
        }
        else
        {
            ImgLife1.SetActive(false);
            GRpic1.SetActive(true);
        }
    }
}
