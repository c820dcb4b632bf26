using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Spawns _amtEnemy enemies, each at a different random point, and hands every enemy the full point
/// list as its waypoints.
/// </summary>
public class EnemySpoun : MonoBehaviour
{
    GameObject _actZon;
    public string _keyZonName;
    public GameObject _EnemyPref;
    public int _amtEnemy;   //количество врагов в точках
    [Space(20)]
    public Transform[] _SpounPointEnemy;
    //точки рандом это айди каждой точки чтоб повторяться не могли копия массива
    public bool _HendPoint; //флажок для управления независемыми врагами
    bool[] _sppointacup;   //спавн геймобжект когда true
    GameObject _zongo;

    //вызываем точки
    public string _tag = "WayPoint"; 
    public string _remark;
    // Start is called before the first frame update
    void Start()
    {
        // With no points set in the inspector, they are collected from tagged children of the
        // object named _keyZonName.
        if (_SpounPointEnemy.Length <= 0)
        {
            _zongo = GameObject.Find(_keyZonName);
            if (_zongo != null)
            {
                _SpounPointEnemy = GetChildsWithTag(_zongo.transform, _tag); //если при спу есть точки то им вызываем дочерний 
            }
        }
        SpounEnemy();
    }
    public Transform[] GetChildsWithTag(Transform parent, string tag)
    {
        // GetComponentsInChildren includes the parent itself, so a tagged parent is returned as a
        // point too.
        return parent.GetComponentsInChildren<Transform>().Where(t => t.tag == tag).ToArray();
    }

    public void SpounEnemy()
    {
        GameObject _zonCatch = GameObject.Find(_keyZonName);
        // The zone must exist and be active itself; otherwise nothing is spawned.
        if (_zonCatch != null && _zonCatch.activeSelf)
        {
            if (_SpounPointEnemy.Length <= 0) return;  //отсикаем ошибку если пустой массив и стоим на месте не работаем кк слепочик

            // Clamped to the number of points, otherwise the loop below looking for free points
            // could never finish.
            if (_amtEnemy > _SpounPointEnemy.Length)
            {
                _amtEnemy = _SpounPointEnemy.Length;
            }
            StartCoroutine(SpounEnem());
        }
    }

    IEnumerator SpounEnem()
    {
        _sppointacup = new bool[_SpounPointEnemy.Length]; //выдает количество точек 

        int ind = 0;               //перечислитель итераций для успешного старта повторения
        // Picks points at random until enough free ones are found, at most one new enemy per
        // frame; frames that hit a taken point spawn nothing.
        while (ind < _amtEnemy)  //перебираем количество ренда точек
        {
            int _rnd = Random.Range(0, _SpounPointEnemy.Length); //рандом перечислитель для смены точек спауна
            Transform _rndPoint = _SpounPointEnemy[_rnd]; 
            if (!_sppointacup[_rnd])
            {
                GameObject _en = Instantiate(_EnemyPref, _rndPoint.transform.position, _rndPoint.transform.rotation); //на рандом точку спавнится prgEnemy
                _en.transform.parent = _rndPoint.transform.parent; // и становится детьми

                EnemWaypoint _enmpoint = _en.GetComponent<EnemWaypoint>(); //если есть скрипт в префабе врага то раздаем точки  
                if (_enmpoint != null) _enmpoint._enemySpountPoint = _SpounPointEnemy; //если _enmpoint не пустой то ему передаем точки для префаба (для смены персонажей 
                _sppointacup[_rnd] = true; //указываем массиву что есть спавн
                ind++; //запускаем перечислитель для конца повторения
            }
            yield return null;
        }
        StopAllCoroutines();
    }
}
