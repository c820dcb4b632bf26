/*
 * Activates every object listed in donfogetactive when the scene starts; Update does nothing.
 */
using UnityEngine;

public class LevelPotolok : MonoBehaviour
{
    public GameObject[] donfogetactive;
 
    void Start()
    {

        for (int i = 0; i < donfogetactive.Length; i++)
        {
            donfogetactive[i].SetActive(true);
        }
    }


    void Update()
    {
        
    }
}
