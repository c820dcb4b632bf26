/*
 * A trigger zone that opens only for the Player-tagged collider, once key _keyNamber is held and
 * at least _detalNeed parts are collected. On success it plays the clip, fades, and either moves
 * the player to _ExitPortalPoint after 0.3 seconds or turns off its own colliders. Otherwise it
 * fills the info canvas with the part count and a key message. Leaving the trigger hides the
 * canvas. The UI objects are found by name in Start, so they must exist at that point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ZonaDoorActivate : MonoBehaviour
{
    public int _detalNeed;
    public int _keyNamber;
    private Text _detalText;
    private Text _keyText;
    private Image _DetaleImage;
    private Canvas _infCanvas;
    public Transform _ExitPortalPoint;
    public int _textIndex;
    GameObject _player;
    Fading _faiding;
    public AudioClip _pClip;
    AudioSource _asurse;
    public bool _destroyOn;

    [Tooltip("сохраняет игрока на точке выхода")] public bool  saveExtPoint;
    Collider[] _collder;
    void Start()
    {

        _detalText = GameObject.Find("InfDetalText").GetComponent<Text>();
        _keyText = GameObject.Find("InfKeyText").GetComponent<Text>();
        _DetaleImage = GameObject.Find("InfDetal_Imaj").GetComponent<Image>();
        _infCanvas = GameObject.Find("INFoCanvas").GetComponent<Canvas>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _faiding = GameObject.Find("FadeImag").GetComponent<Fading>();

        _asurse = GetComponent<AudioSource>();
        _collder = GetComponents<Collider>();

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            // _keyNamber must be a valid index into InventDoorKeys.keys.
            if (InventDoorKeys.keys[_keyNamber] == true && AllScore._leveldetaleGet >= _detalNeed)
            {
                if (_ExitPortalPoint!=null)
                {
                    // The isPlaying check stops repeated entries from stacking the clip.
                    if (_pClip!=null && !_asurse.isPlaying)
                    {
                        _asurse.PlayOneShot(_pClip);
                    }
                   
                    _faiding.FadeWstart(0.28f);
                    Invoke("GoPortal", 0.3f);
                }
                
                else
                {

                    if (_pClip != null && !_asurse.isPlaying)
                    {
                        _asurse.PlayOneShot(_pClip);
                    }

                    _faiding.FadeWstart(0.28f);

                    // The colliders are turned off so the zone stops reacting; the object itself
                    // stays active until DestrObg runs, if _destroyOn is set.
                    for (int i = 0; i < _collder.Length; i++)
                    {
                        _collder[i].enabled = false;
                    }

                    if (_destroyOn)
                    {
                        Invoke("DestrObg", 1.5f);

                    }
                }
            }
            else
            {
                _infCanvas.enabled = true;

                if (AllScore._leveldetaleGet < _detalNeed)
                {
                    _detalText.enabled = true;
                    _DetaleImage.enabled = true;
                    // Example: 3 parts collected of 5 needed shows 3/5.
                    _detalText.text = "" + AllScore._leveldetaleGet + "/" + _detalNeed;
                }
                else
                {
                    _DetaleImage.enabled = false;
                    _detalText.enabled = false;
                }

                if (InventDoorKeys.keys[_keyNamber] == false)
                {
                    _keyText.enabled = true;
                    _keyText.text = "" + Leng_select._langQestTextInfo[_textIndex];
                }
                else
                {
                    _keyText.enabled = false;
                }


            }
        }
    }

    /// <summary>
    /// Runs when any collider leaves, not only the player, and hides all four UI elements.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        _DetaleImage.enabled = false;
        _detalText.enabled = false;
        _keyText.enabled = false;
        _infCanvas.enabled = false;
    }

    void GoPortal()
    {

        _player.transform.position = new Vector3(_ExitPortalPoint.position.x, _ExitPortalPoint.position.y, _ExitPortalPoint.position.z);

        if (saveExtPoint)
        {
            // Saves through the SaveLoad on INVENTAR after the move, then overwrites the restore
            // position with the exit point.
            SaveLoad _saveLoad = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
            _saveLoad.SaveParametr();
            AllScore._playerSavesPosition = _ExitPortalPoint.position;

        }


        if (_destroyOn)
        {
            Invoke("DestrObg", 2.5f);

        }
    }



    /// <summary>
    /// Deactivates the object rather than destroying it, so it stays in the scene and can be
    /// reactivated.
    /// </summary>
    void DestrObg()
    {
        gameObject.SetActive(false);
        
    }

}
