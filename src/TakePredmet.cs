/*
 * Each frame casts a ray from the main camera along its view, up to _MaxDistance and filtered by
 * _layerMask, and reacts to what it hits. A cabinet door component is enabled and triggered. An
 * Item has its type-specific method called every frame it stays in view, its info and help text
 * shown, and its drag-and-drop flags updated. Hitting anything else, or nothing, clears the
 * ActivHand flags and hides the info text, so those indicators last only while an item or door is
 * aimed at.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TakePredmet : MonoBehaviour
{
    public float _MaxDistance;
    private Item _item;
    private Ray ray;
    private RaycastHit hit;
    private PredmetInfo _predinf;
    private HelpTextInfo _helptextinfo;
    public GameObject textinfo;
    private SkaffDoorOpen _shkafdoor;
    public LayerMask _layerMask;
    private DragDropKey _dropkay;
    private DragDropObjects _dragdropObg;
    private void Start()
    {

      // Text_Info must exist in the scene; the object is shown or hidden directly, while its
      // PredmetInfo fills in the text.
      textinfo= GameObject.Find("Text_Info");
      _predinf = textinfo.GetComponent<PredmetInfo>();
      _helptextinfo = FindObjectOfType<HelpTextInfo>();
      
        // DragDropKey and DragDropObjects are used below without null checks, so both must be
        // present in the scene.
        _dropkay = FindObjectOfType<DragDropKey>();
        _dragdropObg = FindObjectOfType<DragDropObjects>();



    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * _MaxDistance, Color.green);
         ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        if(Physics.Raycast(ray,out hit, _MaxDistance, _layerMask))
        {

           // The door is checked before Item, so an object carrying both components is handled as
           // a door.
           if(hit.collider.GetComponent<SkaffDoorOpen>())
            {
             
                _shkafdoor= hit.collider.GetComponent<SkaffDoorOpen>();
                _shkafdoor.enabled = true;
                ActivHand._BoolFKey = false;
                textinfo.SetActive(false);
                _dropkay.LookItem = false;
                // Reaction is called again on every frame the door stays under the ray.
                _shkafdoor.Reaction();



            }

           else if (hit.collider.GetComponent<Item>())
            {

                 _item = hit.collider.GetComponent<Item>();
              // This call repeats every frame while the item is aimed at; _DragDrop and
              // _dragDropKey have no case here and are handled by the flag updates below.
              switch(_item._choseMove)
                {
                    case ChouseMove._Moved:
                        _item.ZamokOk();
                        break;
                    case ChouseMove._Wipon:
                         _item.wiponhave();
                        break;
                    case ChouseMove._Key:
                         _item.KeyOk();
                        break;
                    case ChouseMove._Fanarik:
                         _item.Fanar();
                        break;
                    case ChouseMove._SaveZone:
                        _item.SVZone();
                        break;
                    case ChouseMove._HelthPluss:
                        _item.HelthPlass();
                        break;
                    case ChouseMove.Electr_zamok:
                        _item.ELZamokOk();
                        break;
                    case ChouseMove.ElShit:
                        _item.ElkeyOK();
                        break;
                    case ChouseMove._EventObg:
                        _item.ReactEvent();
                        break;
                    case ChouseMove._Transperent:
                        _item.TranspReact();
                        break;
                    case ChouseMove._zamokEvent:
                        _item.ZamokEventR();
                        break;
                    case ChouseMove.Apteka:
                        _item.AptecaPlauss();
                        break;
                    default:
                        break;

                }
                // Text info 
                if (_item.TextIndex >= 0)
                {
                    if (_predinf != null)
                    {
                        textinfo.SetActive(true);
                        _predinf.looktext(_item.TextIndex);
                    }

                }
                else
                {
                    textinfo.SetActive(false);
                }

                // A negative TextHelp leaves the help text unchanged; nothing here clears it.
                if (_item.TextHelp >= 0)
                {
                    if (_helptextinfo != null)
                    {
                        
                        _helptextinfo.looktext(_item.TextHelp);
                    }

                }
                if (_item._choseMove==ChouseMove._DragDrop)
                {
                    _dragdropObg.LookObOK = true;
                }
                else
                {
                    _dragdropObg.LookObOK = true;
                }

                // Only a key item turns on the hand and lets DragDropKey pick it up; any other
                // item turns LookItem off.
                if (_item._choseMove==ChouseMove._dragDropKey)
                {
                    ActivHand._BoolHActive = true;
                    _dropkay.LookItem = true;
                }
                else
                {
                    _dropkay.LookItem = false;
                }




            }
           else
            {
                // A hit on a masked collider that is neither a door nor an Item resets the same
                // state as a miss.
                ActivHand._BoolHActive = false;
               ActivHand._BoolZamok = false;
                ActivHand._BoolFKey = false;
                ActivHand._BoolZamokEL = false;
                textinfo.SetActive(false);
                _dropkay.LookItem = false;
                _dragdropObg.LookObOK = true;


            }
        }
        else
        {
            ActivHand._BoolHActive = false;
            ActivHand._BoolZamok = false;
            ActivHand._BoolFKey = false;
            ActivHand._BoolZamokEL = false;
            textinfo.SetActive(false);
            _dragdropObg.LookObOK = true;
            _dropkay.LookItem = false;
        }
    }
}
