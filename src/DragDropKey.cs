/*
 * Handles picking up, carrying, switching and dropping items across inventory slots. Each frame,
 * Update casts a ray from the main camera. A hit shows the item's name and lets the take key or
 * button pick the item up. Otherwise the drop key or button throws out the held item. UpDrop
 * replaces the world object with a held copy stored in _objInventar. DounDrop spawns a new physics
 * copy, and RemoveFromInventory selects the next held item. A held item with a KeyIndex above zero
 * sets InventDoorKeys.keys at that index while shown and clears it when hidden or dropped.
 */
using UnityEngine;
using UnityEngine.UI;

public class DragDropKey : MonoBehaviour {
    public bool Grab;
    public float grabPower = 15f;
    public float throwPower = 1f;
    public float speedMove = 25f;
    public Transform _keyOffset;
    public LayerMask _mGoMask;
    public float _rayDistance = 2;
    public float _mass;
    Item _item;
    public bool proverka;
    public GameObject  _GrabOB;
    Collider _grCollider;
    
    /// <summary>
    /// Holds the held copies, one slot per child of Inventar_panel. An empty slot is null.
    /// </summary>
    public GameObject[] _objInventar;
    public GameObject _inventoryPanel;
    public bool  _sellFree;
    public int _activobjNamber;
    FixedButton _takeButn;
    FixedButton _PushButn;
    /// <summary>
    /// _pushbtUp and _pushbtDaun latch the on-screen take and drop buttons so that a held press
    /// acts once.
    /// </summary>
    public bool _pushbtUp;
    bool _pushbtDaun;
    MenuGlav _galvmenu;

    int _oldKey;
    CantDrop _cantDrop;
    public GameObject _perdmetNamePanel;
    Text _namePredmet;
    AudioSource _asourse;
    ActivHand _activH;

    public bool LookItem;
	// Use this for initialization
	void Start () {

        _inventoryPanel = GameObject.Find("Inventar_panel");
        _objInventar = new GameObject[_inventoryPanel.transform.childCount];
        _galvmenu = FindObjectOfType<MenuGlav>();
        _takeButn = GameObject.Find("Hand_Take").GetComponent<FixedButton>();
        _PushButn = GameObject.Find("Hand_off").GetComponent<FixedButton>();
        _cantDrop = FindObjectOfType<CantDrop>();
        _perdmetNamePanel = GameObject.Find("InfPredmetNamePanel");
        _namePredmet = _perdmetNamePanel.GetComponentInChildren<Text>();
        _perdmetNamePanel.SetActive(false);

        _asourse = GetComponent<AudioSource>();
        _activH = FindObjectOfType<ActivHand>();
    }
	
	// Update is called once per frame
	void Update () {
        // Each latch is cleared only after its button is released, so a touch button must be let
        // go between actions.
        if (!_takeButn.Pressed && _pushbtUp)
        {
            _pushbtUp = false;
        }
        if (!_PushButn.Pressed && _pushbtDaun)
        {
            _pushbtDaun = false;
        }
        {
            Ray ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
            RaycastHit hit;
            // With LookItem false, no ray is cast and control goes straight to the drop branch.
            if (LookItem && Physics.Raycast(ray, out hit, _rayDistance,_mGoMask))
            {
                Item _itemWrite = hit.collider.gameObject.GetComponent<Item>();
                if (_itemWrite != null)
                {
                    // A zero ID means there is no name text, so the panel is not shown.
                    if(_itemWrite._NameID_text>0)
                    PredmetPanelIfoON(_itemWrite._NameID_text);
                }
            if (!Grab)
            {       
                if (hit.rigidbody)
                {
                    if (Input.GetKeyDown(KeyCode.F) || _takeButn.Pressed && !_pushbtUp)
                    {
                        // Setting the latch before grabbing also keeps the swap block below from
                        // running in this same frame, since Grab is now true.
                        _pushbtUp = true;
                        _GrabOB = hit.collider.gameObject;
                        if (_GrabOB != null)
                        {
                            _item = _GrabOB.GetComponent<Item>();
                            Grab = true;

                            UpDrop();
                        }
                    }
                }

                }
            else
            {
                // Only slots 0 to 2 are checked. _sellFree ends true at the first empty one; for
                // example, [A, null, B] gives true at index 1.
                for (int i = 0; i < 3; i++)
                {

                    if (_objInventar[i] == null)
                    {
                        _sellFree = true;
                        break;
                    }
                    else
                    {
                        _sellFree = false;

                    }
                }
            }



                if (hit.rigidbody)
            {
                if (Input.GetKeyDown(KeyCode.F) || _takeButn.Pressed)
                {
                    // Swap path: with a free slot, the held item is hidden and its key flag
                    // cleared, but it stays in its slot. The looked-at item then becomes the new
                    // held one.
                    if (Grab && !_pushbtUp)
                    {
                        if (_sellFree)
                        {
                                _pushbtUp = true;
                                if (_item.KeyIndex > 0)
                                {
                                    InventDoorKeys.keys[_item.KeyIndex] = false;
                                }
                                _GrabOB.SetActive(false);
                           
                            _GrabOB = hit.collider.gameObject;
                            if (_GrabOB != null)
                            {
                                _item = _GrabOB.GetComponent<Item>();
                                Grab = true;

                                UpDrop();
                            }
                        }
                        else
                        {
                            // When no slot is free, message 45 is shown for 1.5 seconds instead.
                            _galvmenu.ShowInformPanel(45, 1.5f);
                        }
                        
                    }
                  

                }
            }

            }
        else
        {
            // Drop runs only when no item is looked at, and only where CantDrop allows; otherwise
            // message 44 is shown.
            if (Input.GetKeyDown(KeyCode.F) || _PushButn.Pressed)
            {

                if (Grab && _GrabOB.activeSelf && !_pushbtDaun)
                {
                    if (_cantDrop._canDrop)
                    {
                            // When _androiOff is false, the drop latch is set so a held button
                            // drops only once. Otherwise no latch is used.
                            if(_galvmenu._androiOff == false)
                            {
                                _pushbtDaun = true;
                                DounDrop();
                            }
                            else
                            {
                                DounDrop();
                            }

                    }
                    else
                    {
                     _galvmenu.ShowInformPanel(44, 1);
                    }
                }
                
            }
            // The name panel hides whenever nothing is hit.
            _perdmetNamePanel.SetActive(false);
        }
        
        }
    }
    /// <summary>
    /// Spawns the prefab named by the item from Resources. The copy loses its Rigidbody, gets its
    /// collider disabled and has its first child moved to layer 28. It is then posed under
    /// _keyOffset using the item's stored local position, rotation and scale.
    /// </summary>
    void UpDrop()
    {
       
        if (_item.KeyIndex > 0)
        {
            InventDoorKeys.keys[_item.KeyIndex] = true;
        }
        GameObject _handObj = Instantiate(Resources.Load<GameObject>(_item._prefabName));
        Destroy(_handObj.GetComponent<Rigidbody>());
        _handObj.GetComponent<Collider>().enabled = false;
        _handObj.transform.GetChild(0).gameObject.layer = 28;
        _handObj.transform.SetParent(_keyOffset);
        _handObj.transform.localPosition = _item._position;
        _handObj.transform.localRotation = Quaternion.Euler(_item._rotation);
        _handObj.transform.localScale = _item._scale;
        // The world object is destroyed, and the new copy becomes _GrabOB, which AddToInventary
        // then stores.
        Destroy(_GrabOB);
        _asourse.PlayOneShot(_item._clipAudio[0]);
        _GrabOB = _handObj;
        AddToInventary();

    }

    /// <summary>
    /// Throws out the active slot's item as a fresh prefab instance, 0.2 units ahead of _keyOffset
    /// along this object's forward, moving at throwPower. It then clears the key flag and frees the
    /// slot.
    /// </summary>
    void DounDrop()
    {
        if (_objInventar[_activobjNamber] != null)
        {
            GameObject _dops = _objInventar[_activobjNamber];
            // The prefab must carry a Rigidbody, since velocity is set on it directly.
            GameObject _drops = Instantiate(Resources.Load<GameObject>(_dops.GetComponent<Item>()._prefabName));
            _drops.transform.position = _keyOffset.transform.position + transform.forward * 0.2f;
            _drops.GetComponent<Rigidbody>().velocity = transform.forward * throwPower;
        }
        if (_item.KeyIndex > 0)
        {
            InventDoorKeys.keys[_item.KeyIndex] = false;
        }
        RemoveFromInventory();
    }
    void AddToInventary()
    {
        // The first empty slot wins and becomes the active one, and its slot image takes the
        // item's _keyImag. If no slot is empty, nothing is stored, which is why the swap path
        // checks _sellFree first.
        for (int i = 0; i < _objInventar.Length; i++)
        {
            if (_objInventar[i] == null)
            {
                _objInventar[i] = _GrabOB;
                _activobjNamber = i;
                Image _objInv = _inventoryPanel.transform.GetChild(i).GetComponent<Image>();
                _objInv.sprite = _GrabOB.GetComponent<Item>()._keyImag;
                break;
            }
        }
    }
    void RemoveFromInventory()
    {
        if(_objInventar[_activobjNamber] != null)
        {
            Image _objInv = _inventoryPanel.transform.GetChild(_activobjNamber).GetComponent<Image>();
            _objInv.sprite = _inventoryPanel.GetComponent<InventaryPanel>()._bagrauntspr;
           
            Destroy(_objInventar[_activobjNamber]);
            _objInventar[_activobjNamber] = null;
            Grab = false;
        }
        // After a slot is freed, the highest filled slot becomes the held item. For example, [A,
        // null, C] makes C active at index 2. If all slots are empty, Grab ends false.
        for (int i = 2; i >= 0; i--)
        {                   
            if (_objInventar[i] != null)
            {
                print(i);
                _activobjNamber = i;
                _GrabOB = _objInventar[i];
                _GrabOB.SetActive(true);
                _grCollider = _GrabOB.GetComponent<Collider>();
                _item = _GrabOB.GetComponent<Item>();
                InventDoorKeys.keys[_item.KeyIndex] = true;
                Grab = true;
                break;
            }
            else
            {
                Grab = false;
            }
        }
    }

   /// <summary>
   /// An empty slot does nothing. Choosing the active slot toggles the item's visibility and key
   /// flag. Choosing another slot hides the current item, shows the chosen one, sets its key flag
   /// and sets Grab.
   /// </summary>
   public void ActivObj(int activObg)
    {
        if (_objInventar[activObg] != null)
        {
            if (_activobjNamber == activObg)
            {
                if (_GrabOB.activeSelf)
                {
                    _GrabOB.SetActive(false);
                    if (_item.KeyIndex > 0)
                    {
                        InventDoorKeys.keys[_item.KeyIndex] = false;
                    }
                }
                else
                {
                    if (_item.KeyIndex > 0)
                    {
                        InventDoorKeys.keys[_item.KeyIndex] = true;
                    }
                    _GrabOB.SetActive(true);
                }
               

            }
            else
            {
                if (_item.KeyIndex > 0)
                {
                    InventDoorKeys.keys[_item.KeyIndex] = false;
                }
                _GrabOB.SetActive(false);
                _activobjNamber = activObg;
                _GrabOB = _objInventar[activObg];
                _GrabOB.SetActive(true);
                _item = _GrabOB.GetComponent<Item>();
                if (_item.KeyIndex > 0)
                {
                    InventDoorKeys.keys[_item.KeyIndex] = true;
                }
                Grab = true;
            }
        }
        
    }

    /// <summary>
    /// Hides the held item without removing it from the inventory, so ActivObj can show it again.
    /// </summary>
    public void DeactivObj()
    {
        if(_GrabOB != null && _GrabOB.activeSelf)
        {
            _GrabOB.SetActive(false);
            if (_item.KeyIndex > 0)
            {
                InventDoorKeys.keys[_item.KeyIndex] = false;
            }
        }
    }

    /// <summary>
    /// Destroys the held item, clears its key flag and frees its slot through RemoveFromInventory,
    /// which then selects the next held item.
    /// </summary>
    public void DellObg()
    {
        Destroy(_GrabOB);
        _GrabOB = null;
        if (_item.KeyIndex > 0)
        {
            InventDoorKeys.keys[_item.KeyIndex] = false;
        }
        RemoveFromInventory();
    }
    public void PredmetPanelIfoON(int idName)
    {
        _perdmetNamePanel.SetActive(true);
        // The text comes from Leng_select._langQestTextInfo at index idName.
        _namePredmet.text = string.Empty + Leng_select._langQestTextInfo[idName];
    }
    public void PredmetPanelIfoOFF()
    {
        _perdmetNamePanel.SetActive(false);

    }


}
