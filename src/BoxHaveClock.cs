/*
 * Counts collected level parts. A trigger box takes in objects tagged KeyNight that carry an Item
 * and adds them to AllScore._leveldetaleGet. It shows "collected/needed" in _detaleCol, where the
 * needed count comes from the scene's ZadanieEchLevelNewVar.
 */
using UnityEngine;
using UnityEngine.UI;
public class BoxHaveClock : MonoBehaviour {
      public Text _detaleCol;
      int _DetalOnLevel;
      int _getDetal;
      ZadanieEchLevelNewVar _zadanielevel;
      public ParticleSystem _particleFlash;
      public AudioClip _clip;

      AudioSource _asurs;
      void Start()
    {
        // The count is read from the shared static, so the label starts at whatever was already
        // collected, for example "2/5".
        _getDetal = AllScore._leveldetaleGet;
        _zadanielevel = FindObjectOfType<ZadanieEchLevelNewVar>();
        _DetalOnLevel = _zadanielevel._DetalOnLevel;
        _detaleCol.text = _getDetal + "/" + _DetalOnLevel;
        _asurs = GetComponent<AudioSource>();
    }
    private void OnTriggerEnter(Collider other)
    {


        if (other.tag == "KeyNight")
        {
            Item _key = other.GetComponent<Item>();
            if (_key != null)
            {
                print("Есть");
                _particleFlash.Play();
                // The clip is skipped while the source is still sounding, but the flash always
                // plays.
                if (!_asurs.isPlaying)
                {
                    _asurs.PlayOneShot(_clip);
                }
                AllScore._leveldetaleGet++;
                GameObject _idetal = other.gameObject;
                _getDetal = AllScore._leveldetaleGet;
                _detaleCol.text = _getDetal + "/" + _DetalOnLevel;
                // The collected object is removed from the scene after the label is updated.
                Destroy(_idetal);
            }
            else
            {
                print("нет Не фига");
            }
            
        }
    }

   
}
