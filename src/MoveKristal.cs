/*
 * Moves this transform up and down at _speed units per second, between the start height of _obMove
 * and _Up above that height.
 */
using UnityEngine;

public class MoveKristal : MonoBehaviour
{
    public GameObject _obMove;
    public Vector3 _startposition;
    public float _Up;
    public bool upbool;    
    public float _speed = 5;


    // Start is called before the first frame update
    void Start()
    {
        // The range comes from _obMove's position, but the object that moves is this transform.
        _startposition = _obMove.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        if (transform.position.y <= _startposition.y)
        {
            upbool = false;
        }
        if (transform.position.y >= _startposition.y + _Up)
        {
            upbool = true;                     
        }        

        // upbool false means moving up; it flips at the top and bottom bounds.
        if (!upbool)
        {
            transform.Translate(Vector3.up *Time.deltaTime* _speed); 
        }
        else
        {
            transform.Translate(-Vector3.up *Time.deltaTime* _speed); 
        }
    }

    
}
