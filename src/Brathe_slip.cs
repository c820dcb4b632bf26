/*
 * At start, sets the "slip" bool on the first Animator found on this object or its children.
 */
using UnityEngine;

public class Brathe_slip : MonoBehaviour
{
    public Animator _anim;
    void Start()
    {
        _anim = GetComponentInChildren<Animator>();

        _anim.SetBool("slip", true);
    }

    void Update()
    {
        
    }
}
