using UnityEngine;

/// <summary>
/// Needs a trigger collider to receive OnTriggerEnter; the handler does nothing.
/// </summary>
public class HelpTrigerInfo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
    }
}
