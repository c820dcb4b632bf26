using UnityEngine;

public class lookforPers : MonoBehaviour
{
    GameObject _player;

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Turns toward the player smoothly, at a rate of 3 times the frame time per frame.
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 3);
    }
}
