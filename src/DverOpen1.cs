/*
 * Door controller. Update measures how far DoorObj is from the Player-tagged object. The
 * Animator's "OpenClose" bool toggles on E only when three things hold: the cursor entered while
 * in range, the player is still within _MaxDistance, and InventDoorKeys.keys at ZamokIndex is set.
 * Mouse enter and exit set ok, and actKartinka uses it to choose which ActivHand flag to raise.
 */
using UnityEngine;


public class DverOpen1 : MonoBehaviour
{
    public bool opened;
    public bool _cursorEnt;

    /// <summary>
    /// actKartinka indexes keys with this value, so it must lie between 0 and 49 before the cursor
    /// reaches the door.
    /// </summary>
    public int ZamokIndex=-1;
    public float _MaxDistance = 2.5f;

    GameObject _player;

    Animator _anim;
    public bool doorActiv;
    public GameObject DoorObj;
    float distans;

    bool ok;
    bool distansOk;

    public bool H;
    public bool Z;
    public bool P;

    void Start()
    {
        _anim = GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        
    }

    // Update is called once per frame
    void Update()
    {
        float dist = Vector3.Distance(DoorObj.transform.position, _player.transform.position);

        if (dist <= _MaxDistance)
        {
            distansOk = true;
        }
        else
        {
            distansOk = false;
        }

        doorOpnClose();
        
    }

    public void OnMouseEnter()
    {
        // Range is checked only on entry; walking into range while already hovering leaves ok
        // false.
        if (distansOk)
        {
            ok = true;
            actKartinka();
        }
        
    }

    public void OnMouseExit()
    {
        ok = false;
        actKartinka();
    }

    void actKartinka()
    {
        // With the key, the hand hint shows and the door is armed; without it, the lock hint shows
        // instead.
        if (ok && InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            doorOpnClose();
        }
        if (ok && !InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolZamok = true;
            doorActiv = false;
        }
        if (!ok)
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = false;
            doorActiv = false;
        }
    }
    void doorOpnClose()
    {
        // doorActiv only changes in actKartinka, so moving out of range blocks E through distansOk
        // and doesn't disarm the door.
        if (doorActiv && distansOk)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                if (_anim.GetBool("OpenClose"))
                {
                    _anim.SetBool("OpenClose", false);
                }
                else
                {
                    _anim.SetBool("OpenClose", true);
                }
            }
        }       
    }
}
