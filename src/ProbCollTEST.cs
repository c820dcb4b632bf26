using UnityEngine;

/// <summary>
/// Logs the first contact point every physics step while touching.
/// </summary>
public class ProbCollTEST : MonoBehaviour
{
    public Collider _coll;
    Animator _anim;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision collision)
    {
        
    }

    void OnCollisionStay(Collision other)
    {
        // contacts[0] assumes at least one contact, which a stay callback normally provides.
        Debug.Log(other.contacts[0].point);
    }
}
