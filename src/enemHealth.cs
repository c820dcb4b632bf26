using UnityEngine;

/// <summary>
/// Base of every enemy that the flashlight can hit. Fonarik calls TakeDamage on the enemy its ray
/// hits; each enemy overrides it with its own reaction.
/// </summary>
public class enemHealth : MonoBehaviour
{
    public virtual void TakeDamage()
    {
    }
}
