/*
 * Interaction component. Each public method handles one kind of object: locked door, electric
 * switch, key, level part, health pickup, flashlight, save point, plain event, or a part to fit.
 * Each method reads the E key or the Hand_Take FixedButton on every call, so it only acts in
 * frames where it runs and input is present. The methods share state through InventDoorKeys.keys,
 * AllScore and the ActivHand flags. The _pushbt latch clears whenever the button is up and is set
 * on use, so a held touch press fires once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Item : MonoBehaviour
{
    /// <summary>
    /// Start only compares this against ChouseMove._Transperent.
    /// </summary>
    public ChouseMove _choseMove;

    /// <summary>
    /// Used as an index into InventDoorKeys.keys, so it must lie between 0 and 49 before any lock
    /// method runs.
    /// </summary>
    public int ZamokIndex = -1;
    public int KeyIndex=-1;
    public int KodWipon;
    public Vector3 _scale = new Vector3(1,1,1);
    Animator _anim;
    bool doorActiv;
    public bool Invert;
    public bool _move;
    bool _ok;
    public bool DgrAndDrop;

    public int TextIndex;
    public int TextHelp;    
    public AudioClip[] _clipAudio;
    
    AudioSource _surseAudio;

    bool _keylevbool;
    bool elShitokActiv;

    FixedButton _fixbuton;

    public UnityEvent _event;
    public bool _transperEnable;
    MeshRenderer _meshrend;
    public int _transperIndex;
    public GameObject _transperentObj;
    public GameObject _zamenaObg;

    public GameObject _redyget;

    float ti;
    public Sprite _keyImag;

    public string _prefabName;
    bool _pushbt;
    public Vector3 _position;
    public Vector3 _rotation;

    public bool _TestAnim;
    public bool _oneTimeuse;
    /// <summary>
    /// Once set, ZamokEventR never fires its event again.
    /// </summary>
    bool _zamokOky;
    MenuGlav _glavmenu;
    bool _testpush;

    public int _NameID_text;

    public float _zvukvolume1P=1f;
    public float _zvukvolume2P=1f;

    // Start is called before the first frame update
    void Start()
    {
        _anim = GetComponent<Animator>();
        _surseAudio = GetComponent<AudioSource>();
        elShitokActiv = false;

        _fixbuton = GameObject.Find("Hand_Take").GetComponent<FixedButton>();

        // In _Transperent mode _zamenaObg must be assigned, because it is deactivated here without
        // a null check.
        if(_choseMove==ChouseMove._Transperent)
        {
            if(_transperentObj != null)
            {
                _transperentObj.SetActive(false);
            }
            _zamenaObg.SetActive(false);
        }       
        if (_transperentObj != null)
        {
            _transperentObj.SetActive(false);
        }
        _glavmenu = FindObjectOfType<MenuGlav>();
    }    
    public void wiponhave()
    {     
            ActivHand._BoolHActive = true;            
    }
    public void ZamokEventR()
    {
        // With the key, _event fires once and the collider is switched off. Without it, the
        // transparent hint shows and a new TransperOFF coroutine starts on every call.
        if (InventDoorKeys.keys[ZamokIndex])
        {
            if (!_zamokOky)
            {
                ActivHand._BoolHActive = true;
                if (!_fixbuton.Pressed)
                {
                    _pushbt = false;
                }
                if (Input.GetKeyDown(KeyCode.E) || _fixbuton.Pressed)
                {
                    if (!_pushbt)
                    {
                        _zamokOky = true;
                        if (_event != null)
                        {
                            _event.Invoke();
                            ActivHand._BoolHActive = false;
                        }
                        transform.GetComponent<Collider>().enabled = false;
                    }
                }
            }         
        }
        else
        {
            _transperEnable = true;
            if (_transperentObj != null)
            {
                _transperentObj.SetActive(true);
            }
            StartCoroutine("TransperOFF");
        }
    }
    public void ZamokOk()
    {        
        if (InventDoorKeys.keys[ZamokIndex])
        {
            ActivHand._BoolHActive = true;
            doorActiv = true;
            ActivHand._BoolZamok = false;
            doorOpnClose();
        }
        else
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = true;
            doorActiv = false;
        }        
    }

    public void ELZamokOk()
    {
        // The enabled state is read before this method may enable SkaffDoorOpen, so the prompt
        // branch below still runs in the frame the key is first found.
        bool proverkaEL = GetComponent<SkaffDoorOpen>().enabled;
        if (InventDoorKeys.keys[ZamokIndex])
        {
            GetComponent<SkaffDoorOpen>().enabled = true;
        }
        
        if (!proverkaEL)
        {
            ActivHand._BoolHActive = true;

            if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed)
            {
                if (InventDoorKeys.keys[ZamokIndex])
                {
                    GetComponent<SkaffDoorOpen>().enabled = true;
                }
                else
                {
                    ActivHand._BoolHActive = false;
                    ActivHand._BoolZamokEL = true;
                    doorActiv = false;
                }
            }
            // Hides the locked hint as soon as E is released, or on touch the button is let go.
            if (_glavmenu._androiOff ? Input.GetKeyUp(KeyCode.E) : !_fixbuton.Pressed)
            {
                ActivHand._BoolZamokEL = false;
            }
        }
    }

    /// <summary>
    /// Toggles both "on_vkl" and keys[KeyIndex], so a switch can act as a key that other locks
    /// check. Because &amp;&amp; binds tighter than ||, each E press toggles, while the button
    /// toggles once per press.
    /// </summary>
    public void ElkeyOK()
    {
        ActivHand._BoolHActive = true;
        AudioSource _source = GetComponent<AudioSource>();

        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed && !_pushbt)
        {
            _pushbt = true;
            if (!elShitokActiv)
            {
                _anim.SetBool("on_vkl", true);
                InventDoorKeys.keys[KeyIndex] = true;
                elShitokActiv = true;
            }
            else
            {
                _anim.SetBool("on_vkl", false);
                InventDoorKeys.keys[KeyIndex] = false;
                elShitokActiv = false;
            }

            if (_source != null)
            {
                _source.Play();
            }
        }
    }    
    void doorOpnClose()
    {

        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        // Reads as (anim, doorActiv and E) or (anim, doorActiv and button); either way the _pushbt
        // latch then decides.
        if (_anim != null && doorActiv && Input.GetKeyDown(KeyCode.E)|| (_anim != null && doorActiv && _fixbuton.Pressed))
        {
            if (!_pushbt)
            {                
                _pushbt = true;
                // InventDoorKeys.Start sets keys[0] and RessetKeyLevel keeps it, so later ZamokOk
                // calls find the key.
                ZamokIndex = 0;
                SbDoorOpenClose();
            }        
        }
    }
    public void KeyOk()
    {
        ActivHand._BoolHActive = true;

        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed)
        {
            if (!_pushbt)
            {
                _pushbt = true;
                AudioOn();
                ActivHand._BoolHActive = false;
                InventDoorKeys.keys[KeyIndex] = true;           
                // The object is removed 0.2 s later; _pushbt keeps a held button from adding the
                // key again before then.
                Destroy(this.gameObject, 0.2f);
            }
        }
    }

    public void DetalLevel()
    {
        ActivHand._BoolHActive = true;

        // _keylevbool makes _leveldetaleGet rise only once, even though the object lives another
        // 0.2 s.
        if (Input.GetKeyDown(KeyCode.E) && !_keylevbool || _fixbuton.Pressed && !_keylevbool)
        {
            _keylevbool = true;
            ActivHand._BoolHActive = false;
            AllScore._leveldetaleGet++;
            AudioOn();
            Destroy(this.gameObject, 0.2f);
        }
    }

    

    public void HelthPlass()
    {
        ActivHand._BoolHActive = true;
        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed && !_pushbt)
        {           
            // The latch limits the button to one heal per press. Example: at 2 of 3 health it
            // rises to 3 and the pickup goes after 0.4 s; at 3 of 3 the pickup stays.
            _pushbt = true;
            // Health is capped at StartPlayerHelth here; at full health the info panel shows and clip 1
            // plays instead.
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {
                ActivHand._BoolHActive = false;                
                AllScore.CurentPlayerHelth++;

                SaundPlay(0);

                Destroy(this.gameObject, 0.4f);
            }
            else
            {
                _glavmenu.ShowInformPanel(41, 1.5f);

                SaundPlay(1);
            }
        }
    }

    public void Fanar()
    {
        ActivHand._BoolHActive = true;
        // There is no latch here; Destroy ends further calls.
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed)
        {
            AllScore.Fanaric = 1;

            Fonarik _fon = GameObject.FindGameObjectWithTag("Player").GetComponent<Fonarik>();
            if (_fon != null)
            {
                _fon._fonarik_light = true;
                _fon.OnOff();
            }
            Destroy(this.gameObject);
        }
    }

    public void SaundPlay(int clip)
    {
        // clip must be a valid index into _clipAudio; the AudioSource is fetched again on each
        // call.
        if (_clipAudio[clip] != null)
        {
            _surseAudio = GetComponent<AudioSource>();
            _surseAudio.PlayOneShot(_clipAudio[clip]);
        }
    }

    void AudioOn()
    {
        // Plays clip 0 at _zvukvolume1P; AudioOff plays clip 1 at _zvukvolume2P.
        if (_clipAudio.Length > 0)
        {
            _surseAudio.clip = _clipAudio[0];
            _surseAudio.volume = _zvukvolume1P;
            _surseAudio.Play();
        }
    }
    void AudioOff()
    {
        if (_clipAudio.Length > 0)
        {
            _surseAudio.volume = _zvukvolume2P;
            _surseAudio.clip = _clipAudio[1];
            _surseAudio.Play();
        }
    }

    public void SbDoorOpenClose()
    {        
        // Invert picks "OpenCloseInv" instead of "OpenClose". Opening plays clip 0 and closing
        // plays clip 1.
        if (!Invert)
        {
            if (_anim.GetBool("OpenClose"))
            {            
                _anim.SetBool("OpenClose", false);
                AudioOff();
            }
            else
            {
                _anim.SetBool("OpenClose", true);                
                AudioOn();
            }
        }
        else
        {
            if (_anim.GetBool("OpenCloseInv"))
            {
                _anim.SetBool("OpenCloseInv", false);
                AudioOff();
            }
            else
            {
                _anim.SetBool("OpenCloseInv", true);
                AudioOn();
            }
        }
    }

    public void SVZone()
    {
        ActivHand._BoolHActive = true;
        // No latch, so a held button saves on every call. SaveParametr runs before the player
        // position is stored in AllScore.
        if (Input.GetKeyDown(KeyCode.E)|| GameObject.Find("Hand_Take").GetComponent<FixedButton>().Pressed)
        {
            SaveLoad _save = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
            _save.SaveParametr();

            Transform _playerPossiton = GameObject.FindGameObjectWithTag("Player").transform;
            AllScore._playerSavesPosition = _playerPossiton.position;
        }       
    }

    public void ReactEvent()
    {
        ActivHand._BoolHActive = true;
        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed)
        {
            if (!_pushbt)
            {
                _pushbt = true;
                if (_event != null)
                {
                    _event.Invoke();
                    ActivHand._BoolHActive = false;
                }
            }
        }
    }

    /// <summary>
    /// Works in stages. First, the transparent hint shows for a while. Second, once
    /// keys[_transperIndex] is owned, a press hides the hint mesh, activates _zamenaObg and calls
    /// DellObg on the player's DragDropKey. Third, while _zamenaObg is active and _oneTimeuse is
    /// false, a press fires "VentilMove" and _event, and schedules ChengeVent 1.3 s later.
    /// </summary>
    public void TranspReact()
    {

        if (!_fixbuton.Pressed)
        {
            _pushbt = false;
        }
        _transperEnable = true;

        if (_transperentObj != null && !_pushbt)
        {
            _transperentObj.SetActive(true);
        }
        StartCoroutine("TransperOFF");

        if (InventDoorKeys.keys[_transperIndex] && !_zamenaObg.activeSelf)
        {
            ActivHand._BoolHActive = true;

            if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed && !_pushbt)
            {
                _pushbt = true;
                if (_transperentObj != null)
                {
                    _meshrend = _transperentObj.GetComponent<MeshRenderer>();
                    _meshrend.enabled = false;
                }
                _zamenaObg.SetActive(true);
                GameObject.FindGameObjectWithTag("Player").GetComponent<DragDropKey>().DellObg();
                
            }
        }

        if (_zamenaObg.activeSelf && !_oneTimeuse)
        {
            ActivHand._BoolHActive = true;
            if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed && !_pushbt)
            {
                _pushbt = true;
                Animator _zamenaAnim = _zamenaObg.GetComponent<Animator>();
                if (_zamenaAnim != null)
                {
                    _zamenaAnim.SetTrigger("VentilMove");
                    _event.Invoke();
                    Invoke("ChengeVent", 1.3f);
                }
                else
                {
                   if (_event != null)
                   {
                       _event.Invoke();                     
                   }
                   Invoke("ChengeVent", 1.3f);
                }
            }
        }
    }

    /// <summary>
    /// Loads the _prefabName prefab from Resources and places it under _redyget at the local
    /// _position and Euler _rotation. It is made kinematic so it stays in place, then the
    /// replacement is hidden and the collider disabled.
    /// </summary>
    void ChengeVent()
    {
        GameObject go = Instantiate(Resources.Load<GameObject>(_prefabName));       
        go.transform.SetParent(_redyget.transform);
        go.transform.localPosition = _position;
        go.transform.localRotation = Quaternion.Euler(_rotation);
        go.GetComponent<Rigidbody>().isKinematic = true;
        _zamenaObg.SetActive(false);
        transform.GetComponent<Collider>().enabled = false;
    }
    IEnumerator TransperOFF()
    {
        // ti rises by 0.01 per frame, not per second, so one run lasts 300 frames: about 5 s at 60
        // fps. ti is shared, so a new start resets it for any run still going.
        ti = 0;
        while (ti < 3f)
        {
            ti += 0.01f;
            yield return null;
        }
        if (_transperentObj != null)
        {
            _transperentObj.SetActive(false);
        }
        StopCoroutine("TransperOFF");        
    }
    public void AptecaPlauss()
    {
        ActivHand._BoolHActive = true;
        if (Input.GetKeyDown(KeyCode.E)|| _fixbuton.Pressed)
        {
           
            // While AllScore._removeAds is false, the menu handles the first aid kit and no health
            // is added here.
            if (!AllScore._removeAds)
            {
                _glavmenu.GetLifeAptechkaOnMenu();
            }
            else
            {
                if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth && !_testpush)
                {
                    _testpush = true;
                    AllScore.CurentPlayerHelth++;
                }
                else
                {
                    if (!_testpush)
                    {
                        _testpush = true;
                        _glavmenu.ShowInformPanel(41, 3.5f);
                    }
                }
            }
        }
        // With a keyboard the button is never pressed, so _testpush clears every frame and only
        // GetKeyDown limits use to once per press.
        if (Input.GetKeyUp(KeyCode.E)|| !_fixbuton.Pressed)
        {
            _testpush = false;
        }
    }
}
