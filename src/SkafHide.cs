/*
 * Holds the camera that PlayerHide enables when the player hides in this object's trigger.
 */
using UnityEngine;

public class SkafHide : MonoBehaviour
{
   public Camera  _hideCamera;
}
