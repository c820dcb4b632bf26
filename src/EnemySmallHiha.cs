/*
 * Drives a NavMesh enemy through four modes chosen each frame: random waypoint patrol, walking to
 * a heard sound or footsteps, chasing the player once seen long enough, and fleeing between random
 * waypoints for timeHide seconds after TakeDamage. SerchPlayer decides sight with two timed
 * raycasts and sets the flags ok and _Playeractiv. It then calls MmovePoint and MoveToPlayer,
 * which act on those flags, while LostPlayer handles the countdown after sight is lost. Seeing the
 * player inside _fitedistans calls Dead, which places this enemy beside the player and turns on
 * its own camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Derives from enemHealth; TakeDamage is the only member overridden here, and it switches the
/// enemy into hiding.
/// </summary>
public class EnemySmallHiha : enemHealth
{
    NavMeshAgent navagent;
    Rigidbody _rbody;
    Vector3 moveDir;
    public float moveForce = 5f; //для калайдера
    public float timeHide = 5f;
    float distanceFromTarget;
    /// <summary>
    /// Seconds spent in the current hide, reset to zero when it reaches timeHide.
    /// </summary>
    float _timerHide;
    public float Raydistans = 30;
    public LayerMask _mask;
    AudioSource _aSourse;
    public AudioClip[] _aClips;
    public Transform[] _WayPoint;
    Animator anim;
    GameObject _player;
    /// <summary>
    /// Index into _WayPoint of the current patrol or hide target, picked by ChangPoint.
    /// </summary>
    public int wayPointIndex;
    public float _timerD = 10f;
    float Pointdistnce;
    float PlayerDistans;
    public float _waitToPoint = 2;
    public float _tReap = 5; //тригер для ложь точки
    public float _fitedistans;
    /// <summary>
    /// Seconds on the current patrol leg; once above _timerD the leg ends even if the point was not
    /// reached.
    /// </summary>
    public float t;
    float AnglV = 100;
    public float _timerlost = 4;
    /// <summary>
    /// Aggro flag, set after _wateAgr seconds of sighting and cleared by LostPlayer or RessALL.
    /// </summary>
    bool _Playeractiv;
    public bool _waypointActive;
    public bool timelost;
    /// <summary>
    /// Result of the latest sight raycast; between ray checks it keeps its value, but leaving the
    /// view cone clears it at once.
    /// </summary>
    public bool ok;
    public float _navspeed = 2.5f;
    public float _navRunspeed = 5.5f;
    public float _hideSpeed = 4f;
    public float TLtime;

    public float vectUp = 0.4f;
    public float vectDown = -0.5f;
    public bool _fonaricHelth;
    float timewait;
    public GameObject _pointPlayer;
    Camera _camPlayer;
    public GameObject _headpoint;
    public Camera _cameraHiha;
    /// <summary>
    /// Guard for ChangPoint: while true, ChangPoint keeps the current index, so callers clear it
    /// first to force a new pick.
    /// </summary>
    public bool _distansCheng;
    public bool _fonarOK;
    public int testRotet;
    public GameObject _lightHih;
    public float _fildOfview = 35;
    public float fildtime = 2f;
    /// <summary>
    /// Sighting time toward aggro; it is not cleared when sight is lost, so separate glimpses add
    /// up.
    /// </summary>
    float _tagr;
    RaycastHit hitgolova;
    RaycastHit hitsNogi;
    public float _wateAgr = .6f; //задержка чтобы сагрится
    [Tooltip("частота пуска луча")]
    public float _interval = .4f;
    FPSCharControlerPlayer _fpschar;
    public bool _deadanimFin;

    public float _playerRunSaund = 20;
    public float _playerWalkSaund = 5;
    /// <summary>
    /// Seconds already waited at a reached or timed-out point before moving on.
    /// </summary>
    public float _ptm;
    public bool _infoplayerDead;

    float _timerRaycast;
    ListenSaund _lsaund;
    public int _ssaundListen;
    public Vector3 _saundpoint;
    Vector3 _target;

    /// <summary>
    /// True while walking to _target after a sound; patrol is paused while it is set.
    /// </summary>
    public bool _enemylisten;

    // Start is called before the first frame update
    void Start()
    {
        _rbody = GetComponent<Rigidbody>();
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        // Falls back to an Animator on a child object when the root has none.
        if (!anim) anim = GetComponentInChildren<Animator>();
        t = 0;
        _lsaund = FindObjectOfType<ListenSaund>(); //для слышимости звуков 
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;     //если зависимый враг то нужно брать точки в GetComponent<EnemWaypoint>()._hendEnemySpoun[0] если другим скриптом то нужно [i]
        _camPlayer = Camera.main;
        // Needs an object tagged Player that carries FPSCharControlerPlayer, otherwise the next
        // line hits a null reference.
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        StopAllCoroutines();
        ok = false;
        _waypointActive = true;//waypoint актив
        _lightHih.SetActive(false);
        _rbody.isKinematic = true; //Выключем физику что бы свет открутить
        // The enemy camera and its light stay off until EnPlayerDead turns them on.
        _cameraHiha.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // _playerdead is read through the type name, so it is a static flag; while it is set the
        // enemy stands still and skips all other logic.
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        if (_infoplayerDead)
        {
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0);
            return;
        }
        // Hide mode takes priority over searching, and RessALL clears the chase state on each hide
        // frame.
        if (_fonaricHelth)
        {
            RessALL();
            EnemyHide();
        }
        else SerchPlayer();
    }

    public override void TakeDamage() //поалчили!!!
    {
        base.TakeDamage();
        // Setting this flag makes the next Update run the hide branch instead of SerchPlayer.
        _fonaricHelth = true;
    }

    public void EnemyHide()
    {
        // Both AuMonstTolk calls in this method use clip 1; the later one leaves maxDistance 13
        // and volume 0.9 on the AudioSource each frame.
        AuMonstTolk(1, 10, 0.6f);
        _timerHide += Time.deltaTime;
        if (_timerHide >= timeHide)
        {
            // Only one Slerp step is applied, a Time.deltaTime * 5 fraction of the way, so the
            // enemy turns just partly toward the player as hiding ends.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5);
            _timerHide = 0;
            _distansCheng = false;
            _fonaricHelth = false;
        }

        // PlayerDistans and Pointdistnce are refreshed further down, so these checks use last
        // frame's distances; on the first hide frame they hold what the search code last stored.
        if (PlayerDistans <= _fitedistans && !_distansCheng)
        {
            // _distansCheng stays true afterwards, so a player who stays close triggers only one
            // re-pick until the point is reached or hiding ends.
            ChangPoint();
        }
        if (Pointdistnce <= navagent.stoppingDistance)
        {
            _distansCheng = false;
            ChangPoint();
        }
        AuMonstTolk(1, 13, 0.9f);
        Pointdistnce = Vector3.Distance(transform.position, _WayPoint[wayPointIndex].transform.position);
        PlayerDistans = Vector3.Distance(transform.position, _player.transform.position);
        navagent.speed = _hideSpeed;
        navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);
        // Forward is 1 at or above half of _hideSpeed, else 0; with the default 4 that threshold
        // is 2.
        if (navagent.velocity.magnitude < _hideSpeed / 2)
        { //навмеш противника если скорость больше безувеличения близости то пусть бежит
            anim.SetFloat("Forward", 0);
        }
        else
        {
            anim.SetFloat("Forward", 1);
        }
    }
    void ChangPoint() //функция смены напрвления
    {
        if (!_distansCheng)
        {
            // The int overload of Random.Range excludes the upper bound, so any valid index can be
            // drawn, including the current one.
            wayPointIndex = Random.Range(0, _WayPoint.Length);
            _distansCheng = true;
        }
    }
    void SerchPlayer()
    {
        Quaternion targetRotAng = Quaternion.LookRotation(_player.transform.position - transform.position);
        // Sight needs the player within AnglV (100 degrees) of the enemy's facing and closer than
        // Raydistans + 1.
        float angl = Quaternion.Angle(transform.rotation, targetRotAng);
        // Distance is measured from a point 0.2 above the enemy's pivot.
        PlayerDistans = Vector3.Distance(transform.position + Vector3.up * .2f, _player.transform.position);
        float interval = _interval;
        // On a frame longer than _interval, the gap becomes that frame's length; at 60 fps with
        // _interval 0.4 the rays are cast about every 0.4 s.
        if (Time.deltaTime > interval) interval = Time.deltaTime;
        if ((angl < AnglV) && PlayerDistans < Raydistans + 1)  //луч с угом
        {
            // The two rays run from the head point to 0.4 above and 0.5 below the player's pivot.
            Ray golova = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position); //проверка луча ставим по состоянию
            Ray nogi = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectDown) - _headpoint.transform.position); //и расчитываем с нужной точки определение луча

            if (_timerRaycast >= interval) //луч обнаружения
            {
                _timerRaycast = 0;
                Debug.DrawRay(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position);
                Debug.DrawLine(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown);
                // The non-short-circuit | runs both raycasts every time, so hitgolova and hitsNogi
                // both come from this check.
                if (Physics.Raycast(golova, out hitgolova, Raydistans, _mask) | Physics.Raycast(nogi, out hitsNogi, Raydistans, _mask))
                {
                    // The head ray is tried first; a hit on anything not tagged Player, such as a
                    // wall, counts as not seen.
                    if (hitgolova.collider != null && hitgolova.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0;
                    } //проверка головой
                    else if (hitsNogi.collider != null && hitsNogi.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0;
                    } //по ногам проверка при пригибе
                    else ok = false;
                    if (ok)
                    {
                        // A sighting within _fitedistans kills the player at once, whether or not
                        // aggro is set.
                        if (PlayerDistans < _fitedistans) Dead();
                    }
                }
                else ok = false;
            }
            // The timer runs only while the player is in the cone; time spent outside it does not
            // count toward the next ray.
            _timerRaycast += Time.deltaTime;
        }
        else ok = false;

        // Patrol stops at the first sighting; with _wateAgr 0.6 and ok held between rays, about
        // 0.6 s of sighting frames sets _Playeractiv.
        if (ok && !_Playeractiv)
        {
            _waypointActive = false; //guas
            _tagr += Time.deltaTime; //тригер задержки агрессии
            if (_tagr >= _wateAgr)
            {
                _Playeractiv = true;
                _tagr = 0f;
            }
        }
        if (!ok && _Playeractiv)
        {
            timelost = true;
            LostPlayer();
        }//если игрок скрылся из радиуса поля зрения то через секунду вырубит актив игрока
        // Patrol resumes when the player is neither seen nor chased, which is also how it returns
        // after hiding, since RessALL turns it off.
        if (!ok && !_Playeractiv)
        {
            timelost = true;
            _waypointActive = true;
        }
        if (!_fonaricHelth && !_Playeractiv) 
        {//если слышит звук то анимацию бежит и на точку activSaund ставим если у игрока звук превышает дистанцию слышимости то скрип прослушивает звук
            // While a sound is flagged, footstep checks are skipped even if that sound is out of
            // range.
            if (_lsaund._oksaund)
            {
                _saundpoint = _lsaund._positionSuain;
                float _distansSaund = Vector3.Distance(transform.position, _saundpoint);
                if (_distansSaund <= _lsaund._distansSaund) //_distanseSaund это дистанция на которую прослушивается звук !
                {
                    _target = _saundpoint;
                    _enemylisten = true;
                }
                
            }
            else if (PlayerDistans <= _playerRunSaund && _fpschar._playerRun)
            {
                // Running is heard out to _playerRunSaund (20) and walking only to
                // _playerWalkSaund (5); _target is refreshed on each frame the player stays
                // audible.
                _target = _player.transform.position;
                _enemylisten = true;
            }
            else if (PlayerDistans <= _playerWalkSaund && _fpschar._playerWalk)
            {
                _target = _player.transform.position;
                _enemylisten = true;
            }
            // Listening walks to _target at patrol speed, and MmovePoint does nothing while
            // _enemylisten is true.
            if (_enemylisten) { AuMonstTolk(0, 10, 0.6f); navagent.speed = _navspeed; navagent.SetDestination(_target); if (navagent.velocity.magnitude > 1.5f) { anim.SetFloat("Forward", 0.5f); } else { anim.SetFloat("Forward", 0.25f); } }
            if (navagent != null)
            {
                // remainingDistance is read only once the path is computed, so a stale 0 does not
                // end listening at once.
                if (_enemylisten && !navagent.pathPending && navagent.remainingDistance <= 2)
                {
                    _enemylisten = false;
                }
                // When the enemy moves slower than 0.5, Distfalse is scheduled for 3 s later and
                // rechecks the speed then, so listening ends only if it is still stalled.
                if (_enemylisten) if (navagent.velocity.magnitude < 0.5f) { Invoke("Distfalse", 3f); }
            }
        }
        else _enemylisten = false;

        // Both run after the flags above are set, and each does nothing unless its own flags allow
        // it.
        MmovePoint();
        MoveToPlayer();
    }

    void Distfalse() { if (navagent.velocity.magnitude < 0.5f) _enemylisten = false; }
    void MoveToPlayer()
    {
        if (_Playeractiv && !FPSCharControlerPlayer._playerdead)
        {
            // Chase plays clip 2 at maxDistance 25 and volume 0.12, runs at _navRunspeed and
            // retargets the player's current position each frame.
            AuMonstTolk(2, 25, 0.12f);
            _distansCheng = false;
            navagent.speed = _navRunspeed;
            navagent.SetDestination(_player.transform.position);
            if (navagent.velocity.magnitude != 0) { anim.SetFloat("Forward", 1f);}
            else { anim.SetFloat("Forward", 0f);}
        }
    }
    void LostPlayer()
    {
        if (timelost && !_waypointActive) //запуск таймера
        {
            // For the first _timerlost seconds (4 by default) after losing sight, the enemy keeps
            // running to the player; a new sighting zeroes TLtime and restarts the count.
            if (TLtime < _timerlost){ MoveToPlayer();}
            TLtime += Time.deltaTime;
            if (TLtime >= _timerlost) //если таймер закончился
            {
                _Playeractiv = false; //тригер отключения агра и перемещения функции update
                _aSourse.Stop(); //и сразу без спуска выключаем звуки
                _waypointActive = true; //идем дальше в waypoint
                _fonaricHelth = false;
                t = 0; //обрисовываем таймер
                timelost = false; //выходим из таймера
                TLtime = 0;
            }
        }
        else TLtime = 0;
    }
    void MmovePoint()
    {
        if (_waypointActive && !_enemylisten)
        {
            AuMonstTolk(0, 10, 0.6f); //стартуем звуки для стражи

            Pointdistnce = Vector3.Distance(transform.position, _WayPoint[wayPointIndex].transform.position);
            t += Time.deltaTime; //старт с Start ожидания таймера 
            // A leg ends after _timerD seconds (10) or on arrival; the enemy then waits
            // _waitToPoint (2) more seconds through _ptm before ChangPoint.
            if (t > _timerD || Pointdistnce <= navagent.stoppingDistance) //дилей в смене точки
            {
                _ptm += Time.deltaTime;
                if (_ptm > _waitToPoint)
                {
                    _distansCheng = false;
                    ChangPoint(); //смена точки
                    t = 0;
                    _tReap = 0;
                    _ptm = 0;
                }
            }
            // With _navspeed 2.5, moving slower than 1.5 for 4 s while not at the point forces a
            // new point.
            if (navagent.velocity.magnitude < _navspeed - 1 && Pointdistnce > navagent.stoppingDistance) //если стражник в тупике навмеша то через реап смена точки
            {
                _tReap += Time.deltaTime;
                if (_tReap >= 4)
                {
                    _distansCheng = false;
                    ChangPoint();
                    t = 0;
                    _tReap = 0;
                }
            }
            else _tReap = 0;

            navagent.speed = _navspeed;
            navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);
            if (navagent.velocity.magnitude > 1.5f) { anim.SetFloat("Forward", 0.5f); }
            else { anim.SetFloat("Forward", 0.25f); }
        }
    }
    void Dead()
    {
        _fpschar.DeadPlayer();
        StartCoroutine(EnPlayerDead());
    }

    /// <summary>
    /// Settings are overwritten on every call, but a sound starts only when the source is silent,
    /// so a clip already playing from another mode finishes first.
    /// </summary>
    void AuMonstTolk(int audclip, float _dist, float vol)
    {
        _aSourse.clip = _aClips[audclip];
        _aSourse.maxDistance = _dist;
        _aSourse.volume = vol;
        if (!_aSourse.isPlaying)
        {
            _aSourse.PlayOneShot(_aClips[audclip]);
        }
    }

    IEnumerator EnPlayerDead()
    {
        // Runs for about one second of frames, each frame placing the enemy at the player's x, 0.8
        // below camera height and 0.8 toward negative world z, regardless of facing.
        float tmp = 0;
        while (tmp < 1)
        {
            tmp = tmp + Time.deltaTime;
            transform.position = new Vector3(_player.transform.position.x, _camPlayer.transform.position.y - .8f, _player.transform.position.z - .8f);
            _cameraHiha.enabled = true;
            _lightHih.SetActive(true);
            // Each frame moves a Time.deltaTime * fildtime fraction of the remaining gap; at 60
            // fps and fildtime 2 that is about 3.3%, so after one second the field of view has
            // covered roughly 86% of the way to _fildOfview.
            _cameraHiha.fieldOfView = Mathf.Lerp(_cameraHiha.fieldOfView, _fildOfview, Time.deltaTime * fildtime);
            yield return null;
        }
        _deadanimFin = true;
        // StopAllCoroutines ends every coroutine on this component, including this one.
        StopAllCoroutines();
    }

    /// <summary>
    /// Called on each hide frame; t = 0 also restarts the patrol leg timer for when patrol resumes.
    /// </summary>
    void RessALL()
    {
        _waypointActive = false;
        ok = false;
        timelost = false;
        _Playeractiv = false;
        t = 0;

    }
}
