using System.Linq;
using UnityEngine;

/// <summary>
/// Places the screamer prefab (tag ScrimerO, moved at the player by ScrimMoveForvard) at a random
/// tagged point inside the zone named _keyZonName, and only while that zone is active.
/// </summary>
public class ScrimerSpoun : MonoBehaviour
{
    public string _keyZonName;
    public GameObject _scrimerPref;
    public string _remark;

    public string _tag = "ScrimSpPoint";
    [Space(20)]
    public Transform[] _scrimSpounPoint;

    void Start()
    {
        // Points from the Inspector take priority. Otherwise the zone's children tagged _tag are
        // collected.
        if (_scrimSpounPoint.Length <= 0)
        {
            GameObject _zona = GameObject.Find(_keyZonName);

            if (_zona != null)
            {
                _scrimSpounPoint = GetChildsWithTag(_zona.transform, _tag);
            }
        }

        SpreadScrimer();
    }

    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }

    public void SpreadScrimer()
    {
        GameObject darkZone = GameObject.Find(_keyZonName);

        if (darkZone != null && darkZone.activeSelf && _scrimSpounPoint.Length > 0)
        {
            Transform spoun = _scrimSpounPoint[Random.Range(0, _scrimSpounPoint.Length)];
            GameObject scrim = Instantiate(_scrimerPref, spoun.position, spoun.rotation);
            scrim.transform.parent = spoun;
        }
    }
}
