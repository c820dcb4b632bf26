/*
 * Spawns a set number of part prefabs at distinct, randomly chosen points, each parented to its
 * point. Points come from the Inspector or, if none are given, from the children of a named zone
 * that carry _tag. In that case SpreadDetale caps the count to the number of points before the
 * SpounDetal coroutine places the parts, making one attempt every 0.1 seconds.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class DetalSpoun : MonoBehaviour
{
    public string _keyZonName;
    public GameObject _detalePref;
    
    public int _amtDetale;
    public string _remark;

    
    public string _tag = "KeySpPoint";
    [Space(20)]
    public Transform[] _detalSpounPoint;
    public bool _spounOk;
    private bool[] _sppointacup;



    private void Start()
    {
        if (_detalSpounPoint.Length <= 0)
        {
            GameObject _zona = GameObject.Find(_keyZonName);
           
            if (_zona != null)
            {
                // GetComponentsInChildren also returns the zone's own transform and skips inactive
                // children, so only active tagged objects become points.
                _detalSpounPoint = GetChildsWithTag(_zona.transform, _tag);
               SpreadDetale();
            }
        }
        else
        {
            StartCoroutine(SpounDetal());
        }
    }


    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }


    public void SpreadDetale()
    {

        GameObject darkZone = GameObject.Find(_keyZonName);

        if (darkZone != null)
        {
            if (darkZone.activeSelf)
           {
                if (_detalSpounPoint.Length <= 0)
                {
                    return;
                }
                else
                {
                    // Example: 8 parts requested with 5 points gives 5, so the distinct-point loop
                    // can finish.
                    if (_amtDetale > _detalSpounPoint.Length)
                    {
                        _amtDetale = _detalSpounPoint.Length;
                    }
               }

                StartCoroutine(SpounDetal());
           }

        }
  
    }



    private IEnumerator SpounDetal()
    {
        int _amtPoint = _detalSpounPoint.Length;
        // Occupancy flags are rebuilt on each run, so a repeat call can put a second part on a
        // point filled by an earlier run.
        _sppointacup = new bool[_amtPoint];
        int tm = 0;

        // Never more parts than points, also when Start skipped the cap in SpreadDetale.
        while (tm < _amtDetale && tm < _amtPoint)
        {
            int indespoun = UnityEngine.Random.Range(0, _detalSpounPoint.Length);

            Transform pos = _detalSpounPoint[indespoun];
            


            if (_sppointacup[indespoun] == false)
            {

                GameObject d = Instantiate(_detalePref, pos.transform.position, pos.transform.rotation);
                d.transform.parent = pos.transform;
                _sppointacup[indespoun] = true;
                tm++;
            }
            // The wait follows every attempt, including misses on taken points, so spawning slows
            // as the points fill up.
            yield return new WaitForSeconds(0.1f);
        }
        StopAllCoroutines();
    }

}
