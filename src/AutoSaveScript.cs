/*
 * Works as a one-shot checkpoint trigger: when the player enters, it saves through SaveLoad,
 * records a respawn position and a snapshot, shows a message, and destroys itself three seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoSaveScript : MonoBehaviour
{
    private SaveLoad _savel;
    private bool saveactive;
    [Tooltip("Скрыть Текст")]
    public bool textHide;

    public Text textRt;
    public Canvas _infCanvas;
    public Transform _savePoint;
    public bool _active;
    public int _textID=19;


    void Start()
    {
        // Found by name, so the scene must contain INFoCanvas, INVENTAR and InfKeyText carrying
        // these components.
        _infCanvas = GameObject.Find("INFoCanvas").GetComponent<Canvas>();
        _savel = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        textRt = GameObject.Find("InfKeyText").GetComponent<Text>();
        _active = true;
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (!saveactive)
            {
                _savel.SaveParametr();
                // Only a set save point also snapshots the collected parts and keys; without one,
                // just the player's current position is recorded.
                if (_savePoint!=null)
                {
                    AllScore._playerSavesPosition = _savePoint.position;
                    AllScore._detalSave = AllScore._leveldetaleGet;
                    AllScore.KeySave = (bool[])InventDoorKeys.keys.Clone();
                }
                else
                {
                    Transform playerS = GameObject.FindGameObjectWithTag("Player").transform;
                    AllScore._playerSavesPosition = playerS.position;
                }
                
               
                Invoke("Dest", 3);
                saveactive = true;

            }
            // The message appears on every entry until Dest runs, while the save itself happens
            // only once.
            if (!(textHide))
            {

                _infCanvas.enabled = true;

                textRt.enabled = true;
                textRt.text = "" + Leng_select._langQestTextInfo[_textID];

            }


        }


    }
    void Dest()
    {


        textRt.enabled = false;
        _infCanvas.enabled = false;
        Destroy(this.gameObject);


    }


}
