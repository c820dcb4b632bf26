/*
 * Forwards a UI button press to the scene's PlayerHide, found once at Start, by calling
 * HIdePlayer.
 */
using UnityEngine;

public class HideButtom : MonoBehaviour {
    PlayerHide _plhide;
    // Use this for initialization
    void Start () {
        _plhide = FindObjectOfType<PlayerHide>();
	}
	
	public void PushButm()
    {
        _plhide.HIdePlayer();
    }


}
