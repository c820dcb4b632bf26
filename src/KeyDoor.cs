/*
 * Each frame, checks whether the Player-tagged object is within _MaxDistance of KeyObj. If so, it
 * casts a ray forward from the main camera. _handActPictures shows, turned toward the camera, only
 * while the ray's first hit is KeyObj. Pressing E then sets keys[keyIndex], destroys KeyObj, hides
 * the picture and disables this component.
 */
using UnityEngine;

public class KeyDoor : MonoBehaviour
{
    public int keyIndex;

    public float _MaxDistance;
    public bool _cursorEnt;

    GameObject _player;
    public bool KeyActiv;
    public GameObject KeyObj;
    public GameObject _handActPictures;
    void Start()
    {        
        _player = GameObject.FindGameObjectWithTag("Player");
        // Hidden until the first frame in which KeyObj is aimed at within range.
        _handActPictures.SetActive(false);
    }

    void Update()
    {       
        float dist = Vector3.Distance(KeyObj.transform.position, _player.transform.position);
        if (dist <= _MaxDistance)
        {
            Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.yellow);
            RaycastHit hit;
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);

            // No layer mask is used, so any collider in front of KeyObj blocks the check.
            if (Physics.Raycast(ray, out hit, _MaxDistance))
            {
                if (hit.transform.gameObject == KeyObj)
                {
                    // LookAt turns the picture's forward axis toward the camera.
                    _handActPictures.transform.LookAt(Camera.main.transform);
                    KeyActiv = true;
                    _handActPictures.SetActive(true);                    
                }
                else
                {
                    KeyActiv = false;
                    _handActPictures.SetActive(false);
                }
            }
            else
            {
                KeyActiv = false;
                _handActPictures.SetActive(false);
            }
        }
        else
        {
            KeyActiv = false;
            _handActPictures.SetActive(false);
        }

        doorOpnClose();
    }    

    void doorOpnClose()
    {
        if (KeyActiv)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                InventDoorKeys.keys[keyIndex] = true;

                // KeyObj is destroyed, so this pickup is done and Update stops reading it.
                Destroy(KeyObj.gameObject);                
                _handActPictures.SetActive(false);
                enabled = false;
            }
        }
    }   
}
