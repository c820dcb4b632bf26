/*
 * Lets a player moved by a CharacterController push crates. A coroutine casts a ray from the main
 * camera every 0.02 seconds and arms pushing while a PushLeer-layer object tagged Push is ahead
 * within _rayDistance. While armed, bumping a Push collider lightens it to pushMass and adds a
 * forward force. Looking away disarms pushing and restores the crate's mass to 1.
 */
using System.Collections;
using UnityEngine;

public class PushObj : MonoBehaviour {
    Rigidbody _rigBody;
    public bool _pushOk;
    public float speedDrag = 25f;
    public float pushMass = 0.05f;
    public float _rayDistance = 1.5f;
    Vector3 _force;
    LayerMask _maskPush;
    // Use this for initialization
	void Start () {
        _maskPush =LayerMask.GetMask("PushLeer");
        StartCoroutine(Hitcol());
    }
   
   
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (_pushOk && hit.collider.tag == "Push")
        {
     
            // A crate bumped while pushing another takes over; the other gets its mass back.
            if (_rigBody != null && _rigBody != hit.collider.attachedRigidbody)
            {
                _rigBody.mass = 1;
            }
            _rigBody = hit.collider.attachedRigidbody;
            _rigBody.mass = pushMass;
            _force = transform.forward;
            // The force scales with frame time. At 50 fps it is 25 × 0.02 = 0.5, acting on a mass
            // of 0.05.
            _rigBody.AddForce(_force * speedDrag * Time.deltaTime);
        }

    }
    IEnumerator Hitcol()
    { 
    while(true)
        {
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, _rayDistance, _maskPush))
            {
                if (hit.collider.tag == "Push")
                {
                    // Only the first crate seen is kept. Another crate in view does not replace it
                    // until Deactive clears it.
                    if(_rigBody == null)
                    {
                        _rigBody = hit.collider.GetComponent<Rigidbody>();
                        _pushOk = true; 
                    }
                }
                else
                {
                    Deactive();
                }
            }
            else
            {
                Deactive();
            }
            yield return new WaitForSeconds(0.02f);

        }


    }
    void Deactive()
    {
     
            _pushOk = false;
        if (_rigBody != null)
        {
            // The mass goes back to 1, not to the value the crate had before.
            _rigBody.mass = 1;
            _rigBody = null;
        }
    }
    }
