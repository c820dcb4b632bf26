using UnityEngine;

public class StairVertkl : MonoBehaviour
{
    FPSCharControlerPlayer _fpschar;

    // Start is called before the first frame update
    void Start()
    {
        _fpschar = FindObjectOfType<FPSCharControlerPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// While the player is inside this trigger, ladder climbing is turned on in the controller.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _fpschar._lestnicaVert = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _fpschar._lestnicaVert = false;
        }
    }

}
