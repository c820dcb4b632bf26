/*
 * Lets the player pick up, carry, drop and throw physics objects. Each frame it casts a ray from
 * the main camera, limited to _rayDistance and the "DropDown" layer. If that ray hits a rigidbody,
 * the F key or the Hand_Take button grabs it. F or the Hand_off button drops it again. While Grab
 * is set, UpDrop steers the held body toward offset. DounDrop restores the body's physics and
 * launches it along this transform's forward direction. A second short downward ray records the
 * object under the player so that object can't be grabbed. While LookObOK is false, DounDrop runs
 * every frame.
 */
using UnityEngine;

public class DragDropObjects : MonoBehaviour
{

    RaycastHit hit;
    /// <summary>
    /// True while an object is held; only the grab branch in Update sets it, and DounDrop clears
    /// it.
    /// </summary>
    [HideInInspector]public bool Grab;
    public float grabPower = 10f;
    public float throwPower = 10f;
    public float speedMove = 20f;
    public float _rayDistance=3f;

    public Transform offset;
    public LayerMask _mask;
    public float _mass;
    public bool proverka;
    private GameObject _GrabOB;
    private GameObject _grabCollider=null;

    private Rigidbody _grabRigbody;
    /// <summary>
    /// Latch that makes a held Hand_off press count once; Update clears it when the button is
    /// released.
    /// </summary>
    public bool _pushbt;

    FixedButton _takeButn;
    FixedButton _PushButn;

    DragDropKey _drdropkey;
    MenuGlav _galvmenu;

    public bool LookObOK;

    void Start()
    {
        // Replaces any mask set in the Inspector, so only the "DropDown" layer is ever tested.
        _mask = LayerMask.GetMask("DropDown");
        _galvmenu = FindObjectOfType<MenuGlav>();
        _takeButn = GameObject.Find("Hand_Take").GetComponent<FixedButton>();
        _PushButn = GameObject.Find("Hand_off").GetComponent<FixedButton>();
        _drdropkey = FindObjectOfType<DragDropKey>();
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        // Starts 0.1 units ahead of this transform and checks 0.2 units straight down, to find
        // what the player stands on.
        Ray rayGrab = new Ray(transform.position + transform.forward * 0.1f, -transform.up);

        if (LookObOK)
        {
            if (Physics.Raycast(ray, out hit, _rayDistance, _mask))
            {
                if (!Grab)
                {
                    ActivHand._BoolFKey = true;
                }
                RaycastHit hitGrab;
                if (Physics.Raycast(rayGrab, out hitGrab, 0.2f, _mask))
                {
                    // A miss leaves the old value in place, so this keeps the last hit until a
                    // grab attempt or DounDrop clears it.
                    _grabCollider = hitGrab.collider.gameObject;                 
                }                   
                if (!_PushButn.Pressed && _pushbt)
                {
                    _pushbt = false;
                }
                if (hit.rigidbody)
                {
                    if (Input.GetKeyDown(KeyCode.F) || _takeButn.Pressed)
                    {
                        if (!Grab)
                        {
                            _GrabOB = hit.collider.gameObject;
                            if (_GrabOB != null)
                            {
                                _grabRigbody = _GrabOB.GetComponent<Rigidbody>();
                            }
                            // If the aimed object is the one underfoot, no grab happens, but
                            // _grabCollider is still cleared.
                            if (_grabCollider != _GrabOB)
                            {
                                _drdropkey.DeactivObj();
                                ActivHand._BoolFKey = false;
                                Grab = true;
                            }
                            _grabCollider = null;
                            // Ending the frame here stops the same F press from reaching the drop
                            // branch below, and skips UpDrop for this frame.
                            return;
                        }
                    }
                }
                if (Input.GetKeyDown(KeyCode.F) || (_PushButn.Pressed && !_pushbt))
                {
                    if (Grab)
                    {
                        // When _androiOff is false the latch is set, so a Hand_off button that is
                        // still held isn't read as a second press.
                        if (!_galvmenu._androiOff)
                        {
                            _pushbt = true;
                            DounDrop();
                        }
                        else
                        {
                            DounDrop();
                        }
                        return;
                    }                   
                }
                // Aiming at another DropDown object drops the held one; if the look ray misses
                // everything, the object stays held.
                if (Grab && hit.collider.gameObject != _GrabOB)
                {
                    DounDrop();
                }
            }
        }
        else
        {
            DounDrop();
            ActivHand._BoolFKey = false;
        }

        if (Grab)
        {
            UpDrop();
        }
    }

    /// <summary>
    /// Moves the carried object itself, so it follows offset also while the look ray misses it.
    /// </summary>
    void UpDrop()
    {
        // Reapplied every frame while held. The velocity is the gap to offset times speedMove: a
        // gap of 0.5 units with speedMove 20 gives 10 units/s, and it falls off as the object
        // closes in.
        _grabRigbody.mass = 0.03f;
        _grabRigbody.freezeRotation = true;
        _grabRigbody.useGravity = false;
        _grabRigbody.velocity = (offset.position - (_GrabOB.transform.position + _grabRigbody.centerOfMass)) * speedMove;
    }

    void DounDrop()
    {
        // Grab is cleared even with nothing held; the body is only reset and thrown when one is
        // held. Mass goes back to 1 whatever it was before. With throwPower 10 the throw speed is
        // 10 units/s.
        Grab = false;
        if (_grabRigbody != null)
        {
            _grabRigbody.mass = 1f;
            _grabRigbody.useGravity = true;
            _grabRigbody.drag = 0f;
            _grabRigbody.angularDrag = 0.05f;
            _grabRigbody.freezeRotation = false;
            _grabRigbody.velocity = transform.forward * throwPower;

            _grabRigbody = null;
            _GrabOB = null;
            _grabCollider = null;
        }    
    }
}
