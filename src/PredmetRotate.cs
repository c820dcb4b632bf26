using UnityEngine;

public class PredmetRotate : MonoBehaviour
{
    public float _speedRotate=2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
    /// <summary>
    /// Runs each physics step, so the spin speed is _speedRotate degrees per step, e.g. 2 at 50 Hz
    /// is 100 degrees/s.
    /// </summary>
    void FixedUpdate()
    {
        Quaternion add = Quaternion.AngleAxis(1 * _speedRotate, Vector3.up);
        transform.rotation *= add;
    }
}
