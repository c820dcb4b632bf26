using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Keeps the press as a flag instead of sending an event, so other code has to read Pressed.
/// </summary>
public class FixedButton : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [Tooltip("Навели мышь на кнопку")]
    public bool Pressed;

    //------------------------------------------------------------------------------------------------------
    // STARTING METHODS
    //------------------------------------------------------------------------------------------------------

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //------------------------------------------------------------------------------------------------------
    // PUBLIC METHODS
    //------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Нажали на кнопку
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {

        // Set only while a pointer is held down on this UI element.
        Pressed = true;
    }
    /// <summary>
    /// Отпустили кнопку
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        // Cleared when the pointer is released. Until then Pressed stays true even if the pointer
        // leaves the button.
        Pressed = false;
    }

}
