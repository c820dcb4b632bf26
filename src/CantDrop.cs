/*
 * Tracks whether this trigger volume overlaps anything that blocks a drop. _canDrop becomes false
 * while any collider outside the four ignored tags enters or stays, and becomes true whenever any
 * collider exits.
 */
using UnityEngine;

public class CantDrop : MonoBehaviour
{
   public  bool _canDrop;

    public LayerMask _mask;

    void Start()
    {
        _canDrop = true;
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    private void OnTriggerEnter(Collider other)
    {
       if( other.tag != "Player" && other.tag != "Key Room" && other.tag != "KatchMashin" && other.tag != "IgnorTrigger" ) _canDrop = false;
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag != "Player" && other.tag != "Key Room" && other.tag != "KatchMashin" && other.tag != "IgnorTrigger") _canDrop = false;
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit resets the flag, including one by an ignored-tag collider. A blocker still
        // inside sets it false again on its next OnTriggerStay.
        _canDrop = true;
    }
}
