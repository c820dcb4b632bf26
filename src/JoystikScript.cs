/*
 * Each frame, passes the fixed joystick's axes to FPSCharControlerPlayer._runAxis and the touch
 * field's TouchDist to CameraFPS._lookAxis. Those components use the values only when _androidOFF
 * is false.
 */
using UnityEngine;

public class JoystikScript : MonoBehaviour
{
    FPSCharControlerPlayer _fpschar;
    CameraFPS _camfps;

    public FixedJoystick _movjoyst;
    public FixedTouchField _tochfild;



    void Start()
    {
        _movjoyst = GameObject.Find("Fixed Joystick").GetComponent<FixedJoystick>();
        _tochfild = GameObject.Find("TochFild").GetComponent<FixedTouchField>();
        _camfps = GetComponent<CameraFPS>();
        _fpschar = GetComponent<FPSCharControlerPlayer>();


    }

    void Update()
    {

        _fpschar._runAxis = new Vector2(_movjoyst.Horizontal, _movjoyst.Vertical);


        _camfps._lookAxis = _tochfild.TouchDist;


    }
}
