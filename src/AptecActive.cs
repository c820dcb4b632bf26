/*
 * Shows _aptekLight while the player's current health is below the starting health and hides it
 * otherwise, checked every frame.
 */
using UnityEngine;

public class AptecActive : MonoBehaviour {
    public GameObject _aptekLight;
	// Use this for initialization
	void Start () {
        _aptekLight.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	    // SetActive is called only when the state has to change, not on every frame.
	    if(AllScore.CurentPlayerHelth < AllScore.StartPlayerHelth)
        {
            if (!_aptekLight.activeSelf)
            {
                _aptekLight.SetActive(true);
            }
            
        }
        else if(_aptekLight.activeSelf)
        {
            _aptekLight.SetActive(false);
        }
	}
}
