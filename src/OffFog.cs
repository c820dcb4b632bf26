/*
 * Stores the active scene at Start and compares its build index with a fixed value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OffFog : MonoBehaviour
{
    Scene _scene;
   void Start()
    {
        _scene = SceneManager.GetActiveScene();

        if (_scene.buildIndex==5)
        {
           
        }
      
    }


    void Update()
    {
        
    }
}
