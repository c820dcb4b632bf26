using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Fires the same event on enter and on exit, so the listeners must toggle state rather than set
/// it.
/// </summary>
public class ActiveEventOnTriger : MonoBehaviour
{
    public UnityEvent _event;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Non-short-circuit |; both tag checks run, with the same result as ||.
        if (other.CompareTag("Player") | other.CompareTag("DragDrop"))
        {
            _event.Invoke();
            print("Открыто");

        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") | other.CompareTag("DragDrop"))
        {
            _event.Invoke();
            print("Close");

        }

    }
}
