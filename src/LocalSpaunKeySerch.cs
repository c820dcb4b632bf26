/*
 * Places one key prefab at a random spawn point and gives the clone a key index. Points come from
 * the Inspector or, if none are given, from the children of a named zone that carry _tag.
 * SpounLocal can be called again later and adds another key each time the zone is found active.
 */
using System;
using System.Linq;
using UnityEngine;

public class LocalSpaunKeySerch : MonoBehaviour
{

    public string _keyZonName;
    public GameObject GoPrefab;
    public int _keyIndex;
    public string _remark;

    public string _tag = "KeySpPoint";
    [Space(20)]
    public Transform[] _keySpounPoint;
    private bool[] _spPoint;
    private Item _item;


    void Start()
    {
       if (_keySpounPoint.Length<=0)
        {
            GameObject _zona = GameObject.Find(_keyZonName);
           
            if (_zona != null)
            {
                _keySpounPoint = GetChildsWithTag(_zona.transform, _tag);
            }
        }

        SpounLocal();
    }


    void Update()
    {

    }

    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }

   public void SpounLocal()
    {


        GameObject darkZone = GameObject.Find(_keyZonName);


        // KeyIndex is written on GoPrefab before Instantiate, so the clone carries the same value.
        _item = GoPrefab.GetComponent<Item>();
        _item.KeyIndex = _keyIndex;

        if (darkZone != null)
        {
            if (darkZone.activeSelf)
            {
                // The zone must have at least one point here, or the array lookup fails.
                int index = UnityEngine.Random.Range(0, _keySpounPoint.Length);
                Transform spoun = _keySpounPoint[index];

                GameObject instO = Instantiate(GoPrefab, spoun.transform.position, spoun.transform.rotation);
                instO.transform.parent = spoun.transform;
             
            }

        }


    }
}
