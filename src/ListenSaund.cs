/*
 * Publishes a short sound signal. ChangPosition records a position and distance, raises the event
 * with 1 and sets _oksaund. One second later Off_ms raises the event with 0 and clears the flag.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class MylisntenSaund : UnityEvent<int>
{

}
public class ListenSaund : MonoBehaviour
{

    public MylisntenSaund _mylistensaund;
    public bool _oksaund;

    public Vector3 _positionSuain;
    public float _distansSaund;

    public void ChangPosition(Vector3 _pos, float _dist)
    {
        _mylistensaund.Invoke(1);
        _positionSuain = _pos;
        _oksaund = true;
        Invoke("Off_ms", 1);
        _distansSaund = _dist;
    }

    private void Off_ms()
    {
        _mylistensaund.Invoke(0);
        _oksaund = false;
    }
}
