// Stand-in for the Joystick Pack's FixedJoystick (outside code; a small working replacement): the
// pointer's offset from the stick's centre (transform.position x,y as screen coordinates) over its
// radius, each axis clamped to -1..1, zero once released.
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public float radius = 100;
    Vector2 input;

    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }

    public void OnPointerDown(PointerEventData eventData) { OnDrag(eventData); }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 centre = transform.position;
        float r = radius > 0 ? radius : 1;
        input = new Vector2(Mathf.Clamp((eventData.position.x - centre.x) / r, -1, 1),
                            Mathf.Clamp((eventData.position.y - centre.y) / r, -1, 1));
    }

    public void OnPointerUp(PointerEventData eventData) { input = Vector2.zero; }
}
