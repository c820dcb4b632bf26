/*
 * Holds a lock's two parts still until EventActiv lets them fall.
 */
using UnityEngine;

public class ZamokOpen : MonoBehaviour
{
    public GameObject _obj;
    public Rigidbody zamok;
    public Rigidbody dushka;
    void Start()
    {
        zamok.isKinematic = true;
        dushka.isKinematic = true;

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void EventActiv()
    {
        zamok.isKinematic = false;
        // Destroy with a delay removes only the Rigidbody components after 1.5 seconds, so the
        // pieces stop where they lie.
        Destroy(zamok, 1.5f);
        dushka.isKinematic = false;
        Destroy(dushka, 1.5f);
    }
}
