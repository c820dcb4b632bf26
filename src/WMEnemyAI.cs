using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Patrol, sight and chase enemy; a flashlight hit freezes it for _waitToPoint seconds instead of
/// making it flee.
/// </summary>
public class WMEnemyAI : enemHealth
{
    NavMeshAgent navagent;
    public LayerMask _mask;
    AudioSource _aSourse;
    public AudioClip[] _aClips;
    public Transform[] _WayPoint;
    Animator anim;
    Animator animplayer;
    GameObject _player;
    public int wayPointIndex;
    public float _timerD = 180f;
    float PlayerDistans;
    public float _fitedistans;
    [Tooltip("для таймера если застрял")]
    public float _tReap = 5; //тригер для ложь точки
    public float t;
    public float Raydistans = 20;
    [Tooltip("Угол обзора у Противника")]
    public float AnglV = 80; //угол обнаружения
    float _tagr;
    public bool _Playeractiv; //булевская переменнакоторую будем платить если ок работает, в следующих скриптах будем ее паказывать!
    public bool _waypointActive;
    bool timelost;
    public bool ok;
    public float _timerlost = 4;
    public float _navspeed = 2.5f;
    public float navRunspeed = 5.5f;
    public float TLtime;
    public GameObject _pointPlayer;
    Camera _camPlayer;
    public float vectUp = 0.4f;
    public float vectDown = -0.5f;
    public GameObject _headpoint;
    public Camera _enemCamera;
    public GameObject _lightFase;
    [Tooltip("стоит возле точки")]
    public float _waitToPoint = 2; //стоит возле точки
    bool _doorpregrad;
    [Tooltip("задержка чтобы сагрится")]
    public float _wateAgr = .6f; //задержка чтобы сагрится
    public bool _fonaricHelth;
    Rigidbody _rigbody;
    float _timerRaycast;
    [Tooltip("частота пуска луча")]
    public float _interval = .4f;
    public bool Testcam;
    public float testdistans;
    public float _navspeedVew;
    public float _fildOfview = 35;
    public float fildtime = 2f;
    RaycastHit hitgolova;
    RaycastHit hitsNogi;
    FPSCharControlerPlayer _fpschar;

    public float _ptm;
    public bool _infoplayerDead;

    // Start is called before the first frame update
    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        if (!anim) anim = GetComponentInChildren<Animator>();
        t = 0;
        _camPlayer = Camera.main;
        animplayer = _camPlayer.GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        Testcam = false;
        ok = false;
        _Playeractiv = false;
        _waypointActive = true;//waypoint актив
        // Draws the first waypoint index; _WayPoint must already be filled here and must be
        // non-empty.
        ChangPoint(); //без этого вражина не шевелится 
        // 50 is the neutral priority that OnTriggerExit returns to.
        navagent.avoidancePriority = 50; //чтобы не толкался стартовое значение!
        _enemCamera.enabled = false;
        _lightFase.SetActive(false); //выключаем свет у врага
    }

    // Update is called once per frame
    void Update()
    {
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        if (_infoplayerDead)
        {
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0);
            return;
        }
        _navspeedVew = navagent.velocity.magnitude;
        SerchPlayer();
        MmovePoint();
    }

    void SerchPlayer()
    {
        Quaternion targetRotAng = Quaternion.LookRotation(_player.transform.position - transform.position);
        float angl = Quaternion.Angle(transform.rotation, targetRotAng);
        PlayerDistans = Vector3.Distance(transform.position + Vector3.up * .2f, _player.transform.position);
        float interval = _interval;
        if (Time.deltaTime > interval) interval = Time.deltaTime;
        if ((angl < AnglV) && PlayerDistans < Raydistans + 1)  //луч с угом //PlayerDistans длина от меня и до игрока
        {
            Ray golova = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position); //проверка луча ставим по состоянию
            Ray nogi = new Ray(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectDown) - _headpoint.transform.position); //и расчитываем с нужной точки определение луча

            if (_timerRaycast >= interval) //луч обнаружения
            {
                _timerRaycast = 0;
                Debug.DrawRay(_headpoint.transform.position, (_player.transform.position + Vector3.up * vectUp) - _headpoint.transform.position);
                Debug.DrawLine(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown);
                if (Physics.Raycast(golova, out hitgolova, Raydistans, _mask) | Physics.Raycast(nogi, out hitsNogi, Raydistans, _mask))
                {
                    if (hitgolova.collider != null && hitgolova.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0;
                    }
                    else if (hitsNogi.collider != null && hitsNogi.collider.tag == "Player")
                    {
                        ok = true;
                        TLtime = 0;
                    }
                    else ok = false;
                    if (ok)
                    {
                        if (PlayerDistans < _fitedistans) Dead();
                    }
                }
                else ok = false;
            }
            _timerRaycast += Time.deltaTime;
        }
        else ok = false;

        if (ok && !_Playeractiv)
        {
            _tagr += Time.deltaTime; //тригер задержки агрессии
            if (_tagr >= _wateAgr)
            {
                _Playeractiv = true;
                // Starting a chase cancels the flashlight freeze.
                _fonaricHelth = false;
                _tagr = 0f;
            }
        }
        if (!ok && _Playeractiv)
        {
            timelost = true;
            LostPlayer();
        }//если игрок скрылся из радиуса поля зрения то через секунду вырубит актив игрока
        if (!ok && !_Playeractiv)
        {
            timelost = true;
            _waypointActive = true;
        }

        MoveToPlayer();
    }

    void LostPlayer()
    {
        if (timelost && !_waypointActive) //запуск таймера
        {
            if (TLtime < _timerlost) { MoveToPlayer(); }
            TLtime += Time.deltaTime;
            if (TLtime >= _timerlost) //если таймер закончился
            {
                _doorpregrad = false;
                _Playeractiv = false; //тригер отключения агра и перемещения функции update
                _aSourse.Stop(); //и сразу без спуска выключаем звуки
                _waypointActive = true; //идем дальше в waypoint
                t = 0; //обрисовываем таймер
                timelost = false; //выходим из таймера
                TLtime = 0;
            }
        }
        else TLtime = 0;
    }

    public override void TakeDamage()
    {
        base.TakeDamage();
        _fonaricHelth = true;
        // Each hit queues FlFonar once or twice, so the freeze lasts _waitToPoint seconds from the
        // most recent hit, or earlier if an older Invoke fires first.
        FonarTake();
    }

    void FonarTake()
    {
        //При обнаружении игрока фонарем...
        if (_fonaricHelth && !_Playeractiv)
        {
            _waypointActive = false; //guas 
            navagent.speed = 0f; //chtob on ne dvigalsia
            anim.SetFloat("Forward", 0); //animascia ne dvigatsa
            // A single small Slerp step, made only when the hit happens.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5);//krash na igroka
            Invoke("FlFonar", _waitToPoint); //fonari sveti timer FlFOnar mojno ispolzovat));

        }
        Invoke("FlFonar", _waitToPoint); //fonari sveti timer FlFOnar mojno ispolzovat));
    }

    void FlFonar()
    {
        _fonaricHelth = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Random priorities while overlapping another enemy, so one yields to the other instead of
        // both pushing.
        if (other.tag == "Enemy") navagent.avoidancePriority = Random.Range(10, 90); //dobaviim slucaynums chtob oni ne tolkrdalis!!!
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Enemy") navagent.avoidancePriority = 50;

    }

    void MmovePoint()
    {
        if (_waypointActive && !_fonaricHelth && !_Playeractiv)
        {
            AuMonstTolk(0, 10);
            t += Time.deltaTime; //старт с Start ожидания таймера 
            // Arrival is read from remainingDistance with a fixed 1.25 threshold rather than the
            // stopping distance.
            if (t > _timerD || navagent.remainingDistance <= 1.25f) //дилей в смене точки
            {
                _ptm += Time.deltaTime;
                if (_ptm > _waitToPoint)
                {
                    ChangPoint(); //смена точки
                    t = 0;
                    _tReap = 0;
                    _ptm = 0;
                }
            }
            if (navagent.velocity.magnitude < _navspeed - 1 && navagent.remainingDistance > 1.25f) //если стражник в тупике навмеша то через реап смена точки
            {
                _tReap += Time.deltaTime;
                if (_tReap >= 4)
                {
                    ChangPoint();
                    t = 0;
                    _tReap = 0;
                }
            }
            else _tReap = 0;

            navagent.speed = _navspeed;
            navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);
            if (navagent.velocity.magnitude > 1.5f)
            { //навмеш противника если скорость больше безувеличения близости то пусть бежит
                anim.SetFloat("Forward", 0.5f);
            }
            else
            {
                anim.SetFloat("Forward", 0.25f);
            }
        }
    }

    void ChangPoint() //функция смены напрвления
    {
        wayPointIndex = Random.Range(0, _WayPoint.Length);
        
    }

    void MoveToPlayer()
    {
        if (_Playeractiv)
        {
            _fonaricHelth = false;
            AuMonstTolk(1, 25);
            _waypointActive = false;
            _Playeractiv = true;
            // _doorpregrad makes the enemy stand still instead of pathing; LostPlayer clears it.
            if (!_doorpregrad) //если препятсвие стоит то инавмеш "задвшвается" для этого мы его выключаем пока дверь не откроется
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5);
                navagent.speed = navRunspeed;
                navagent.SetDestination(_player.transform.position);
                if (navagent.velocity.magnitude != 0) { anim.SetFloat("Forward", 1f); } 
                else { anim.SetFloat("Forward", 0f); }
            }
            else
            {
                navagent.speed = 0f;
                anim.SetFloat("Forward", 0f);
            }
        }
    }

    void Dead()
    {
        _fpschar.DeadPlayer();
        StartCoroutine(EnPlayerDead());
    }

    void GameOver()
    {
        animplayer.SetBool("Camfield", false); //отлетает от взгляда
        anim.SetBool("GetUp", false); //прячется в офигительные дали
        StopAllCoroutines();
    }

    void AuMonstTolk(int audclip, float _dist)
    {
        _aSourse.clip = _aClips[audclip];
        _aSourse.maxDistance = _dist;
        if (!_aSourse.isPlaying)
        {
            _aSourse.Play();
        }
    }

    /// <summary>
    /// Runs endlessly once started and must be stopped from outside.
    /// </summary>
    IEnumerator EnPlayerDead()
    {
        while (true)
        {
            _enemCamera.enabled = true;
            _lightFase.SetActive(true);
            _enemCamera.fieldOfView = Mathf.Lerp(_enemCamera.fieldOfView, _fildOfview, Time.deltaTime * fildtime);
            yield return null;
        }
    }
}
