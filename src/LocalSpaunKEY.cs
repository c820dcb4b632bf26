/*
 * At start, writes _keyIndex into the prefab's Item and spawns one copy, parented to a randomly
 * chosen entry of SpounPoint.
 */
using UnityEngine;

public class LocalSpaunKEY : MonoBehaviour
{
    public GameObject GoPrefab;
    public int _keyIndex;
    public GameObject[] SpounPoint;
    private bool[] _spPoint;
    private Item _item;

    void Start()
    {
        _item = GoPrefab.GetComponent<Item>();
        _item.KeyIndex = _keyIndex;
        SpounLocal();
    }

    void Update()
    {
        
    }

    void SpounLocal()
    {
        // SpounPoint must hold at least one entry, or the lookup fails.
        int index = Random.Range(0, SpounPoint.Length);
        GameObject spoun = SpounPoint[index];

        GameObject instO = Instantiate(GoPrefab, spoun.transform.position, spoun.transform.rotation);
        instO.transform.parent = spoun.transform;
    }
}
