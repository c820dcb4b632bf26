/*
 * Turns the view each LateUpdate. The look delta comes from the mouse axes or, in touch mode, from
 * _lookAxis, which another script writes. Horizontal input yaws this transform and vertical input
 * pitches the main camera within min and max. Speed is read from AllScore every frame.
 */
using UnityEngine;

public class CameraFPS : MonoBehaviour {

	public float speed = 10f;
	public float smooth = 1.4f;
	public float min = -60f;
	public float max = 75.0f;
    public Camera cam;

    Vector3 final;
    Vector3 _Playerfinal;
    Vector3 camFinel;
    Vector2 delta;
   
    public Vector2 _lookAxis;
    public bool _androidOFF;

    public static bool _invetmouse;

    void Start () {

        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;
        // Inversion is read only once, at Start.
        _invetmouse = AllScore._moseInvers;

        cam = Camera.main;
        Camera.main.fieldOfView = 60;
    }
    void LateUpdate () {

        if (_androidOFF)
        {
            delta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
        }
        else
        {
        delta = new Vector2(_lookAxis.x, _lookAxis.y);
        }

        speed = AllScore._moseSpeed;
   
		 // Mathf.Lerp clamps t to 1, so with smooth at 1.4 the result is the target itself. For
		 // example, delta.x 0.5 with speed 2 adds 1 degree of yaw that frame.
		 _Playerfinal.y = Mathf.Lerp (_Playerfinal.y, _Playerfinal.y + delta.x * speed, smooth);
			transform.localEulerAngles = _Playerfinal;

            // When inversion is off, moving the mouse up lowers the x angle, which tilts the
            // camera up.
            if (_invetmouse == false)
            {
                camFinel.x = Mathf.Lerp(camFinel.x, camFinel.x - delta.y * speed, smooth);
            }
            else
            {
            camFinel.x = Mathf.Lerp(camFinel.x, camFinel.x + delta.y * speed, smooth);
            }
        

        // Only pitch is clamped; yaw accumulates without limit.
        camFinel.x = Mathf.Clamp(camFinel.x, min, max);
		cam.transform.localEulerAngles = camFinel;
	}
	}
