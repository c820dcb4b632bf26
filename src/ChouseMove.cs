/// <summary>
/// What an Item does when the player looks at it; TakePredmet picks the Item's method by this value.
/// </summary>
public enum ChouseMove
{
    _Moved,
    _Wipon,
    _Key,
    _Fanarik,
    _SaveZone,
    _HelthPluss,
    Electr_zamok,
    ElShit,
    _EventObg,
    _Transperent,
    _zamokEvent,
    Apteka,
    _DragDrop,
    _dragDropKey
}
