/*
 * Plays a drop sound when the object hits anything not tagged Player or Enemy, and passes its
 * position and _distansSaund to the scene's ListenSaund.
 */
using UnityEngine;

public class VolumeDropBox : MonoBehaviour
{
    private AudioSource _asurse;
    public AudioClip _dropAudio;
    public Vector3 _posss;
    public float _distansSaund = 10;
    public bool _Testeee;
    private ListenSaund _listner;


    private void Awake()
    {
        // Needs an AudioSource on the same object; every qualifying collision, bounces included,
        // plays the clip again.
        _asurse = GetComponent<AudioSource>();
        _listner = FindObjectOfType<ListenSaund>();
        
    }
    private void OnCollisionEnter(Collision coll)
    {
        if (coll.collider.tag!="Player" &&coll.collider.tag!="Enemy")
        {
            _asurse.PlayOneShot(_dropAudio);
            _Testeee = true;
            _posss = this.transform.position;
            _listner.ChangPosition(this.transform.position, _distansSaund);


        }
    }
}
