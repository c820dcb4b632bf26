/*
 * Spawns _enemColl enemies at distinct random points when the scene starts, and again two seconds
 * after each player death. A spawn runs only when the count fits the number of points, because the
 * placement loop retries until every enemy has a free point.
 */
using UnityEngine;

public class LocalSpounEnemy : MonoBehaviour
{
    public int _enemColl;
    public GameObject _prefEnemy;
    public GameObject[] _spEnemyPoint;
    private bool[] _spEnemBool;
    public int tm;

    private bool _spounready;

    public bool  _PPG;
    void Start()
    {
        _spounready = true;
        if (_enemColl <= _spEnemyPoint.Length)
        {
 
                EnemySpounNight();         
        }
    }

    void Update()
    {
        // _spounready stays true from the death until the player is up again, so only one spawn is
        // queued for each death.
        if (FPSCharControlerPlayer._playerdead && !_spounready)
        {
            _spounready = true;
            if (_enemColl <= _spEnemyPoint.Length)
            {

                Invoke("EnemySpounNight", 2f);
            }
        }
        else if (!FPSCharControlerPlayer._playerdead) _spounready = false;
        _PPG = _spounready;
    }
    void EnemySpounNight()
    {
        // Flags are rebuilt on each run, so respawns may reuse earlier points; the enemies are not
        // parented to their points.
        _spEnemBool = new bool[_spEnemyPoint.Length];
        tm = 0;
        while (tm<_enemColl )
        {
            // There is no wait between tries, so every enemy appears in the same frame.
            int indespoun = Random.Range(0, _spEnemyPoint.Length);

            Transform pos = _spEnemyPoint[indespoun].transform;
       

            if (!_spEnemBool[indespoun])
            {
                    
                    Instantiate(_prefEnemy, pos.position,pos.rotation);
              
                    _spEnemBool[indespoun] = true;
                    tm++;
            }
        }
    }

}
