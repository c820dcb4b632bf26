using UnityEngine;

public class ScrimMoveForvard : MonoBehaviour
{
    Transform _player;
    public float _speed = 1;

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Frame-based lerp: each frame it covers _speed*deltaTime of the remaining gap, so it
        // slows as it nears the player and never quite arrives.
        transform.position = Vector3.Lerp(transform.position, _player.transform.position, _speed * Time.deltaTime);
    }
}
