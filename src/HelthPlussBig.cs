using UnityEngine;

/// <summary>
/// Health crystal: on contact with the player it raises AllScore.CurentPlayerHelth to 3 and plays
/// _auCristal.
/// </summary>
public class HelthPlussBig : MonoBehaviour
{
    [Tooltip(" для наглядности удоляется как запускаеться игра")]
    public GameObject _ForView;
    private AudioSource _asurs;
    public AudioClip _auCristal;
    
    public bool _destroyOn;
    void Start()
    {
       _asurs = GetComponent<AudioSource>();
        _asurs.clip = _auCristal;
 
        if (_ForView!=null)
        {

            _ForView.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player")
        {
            // At full health (StartPlayerHelth) the crystal is neither used nor removed.
            if (AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
            {

                    // Adds one per missing point, so health always ends at StartPlayerHelth; from 1 it adds 2.
                    // The clip starts only once.
                    for (int i = AllScore.CurentPlayerHelth; i < AllScore.StartPlayerHelth; i++)
                    {
                        AllScore.CurentPlayerHelth += 1;
                        if (!_asurs.isPlaying)
                        {
                            _asurs.Play();
                        }
                    }
                if (_destroyOn)
                {

                    Destroy(gameObject, 0.2f);
                }

            }
        
        }
    }

}
