using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Touch look field: TouchDist is how far the pointer moved this frame while it is held on the
/// field, zero otherwise.
/// </summary>
public class FixedTouchField : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [HideInInspector]
    public Vector2 TouchDist;
    [HideInInspector]
    public bool Pressed;

    Vector2 _pointerOld;
    Vector2 _pointer;

    void Update()
    {
        if (Pressed)
        {
            TouchDist = _pointer - _pointerOld;
            _pointerOld = _pointer;
        }
        else
        {
            TouchDist = new Vector2();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
        _pointer = _pointerOld = eventData.position;
    }

    public void OnDrag(PointerEventData eventData)
    {
        _pointer = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
}
