/*
 * Drives an enemy that patrols random NavMesh waypoints, chases the player after seeing them long
 * enough, and kills them at close range; unlike the walking enemy, it does not follow noises.
 * Start fetches the components and the tagged player first. Each frame Update checks the player's
 * static dead flag and then calls SerchPlayer. SerchPlayer runs the view-cone and raycast test,
 * updates the flags _Playeractiv, _waypointActive and _fonaricHelth, and then calls MoveToPlayer
 * and MmovePoint, which act only when those flags allow. LostPlayer ends a chase after a grace
 * period, TakeDamage pauses patrol until FlFonar clears its flag, and OnTriggerExit restores the
 * agent's avoidance priority.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyFonarAI : enemHealth
{
    NavMeshAgent navagent;

    public LayerMask _mask;

    AudioSource _aSourse;

    public AudioClip[] _aClips;

    /// <summary>
    /// Replaced in Start by the EnemWaypoint component's array.
    /// </summary>
    public Transform[] _WayPoint;

    Animator anim;

    Animator animplayer;

    GameObject _player;

    public int wayPointIndex;

    [Tooltip("для таймера если застрял")]
    public float _tReap = 5f;

    public float Raydistans = 20f;

    float PlayerDistans;
    
    /// <summary>
    /// Kill distance for a visible player; at 0 no kill ever happens, because a distance is never
    /// below 0.
    /// </summary>
    public float _fitedistans;

    public float _timerD = 180f;

    public float t;

    /// <summary>
    /// Seconds of continuous sight before the chase starts; zeroed whenever sight breaks.
    /// </summary>
    float _tagr;

    [Tooltip("Угол обзора у Противника")]
    public float AnglV = 80f;

    [Tooltip("задержка чтобы сагрится")]
    public float _wateAgr = 0.6f;

    /// <summary>
    /// True while chasing; cleared only by LostPlayer.
    /// </summary>
    public bool _Playeractiv;

    public bool _waypointActive;

    bool timelost;

    public bool ok;

    /// <summary>
    /// Grace timer since the player was last seen during a chase.
    /// </summary>
    public float TLtime;

    public float _timerlost = 4f;

    public float _navspeed = 2.5f;
    public float navRunspeed = 5.5f;

    [Tooltip("стоит возле точки")]
    public float _waitToPoint = 2f;

    public GameObject _pointPlayer;

    Camera _camPlayer;

    public GameObject _headpoint;

    bool _doorpregrad;

    /// <summary>
    /// Damage reaction flag; while it is set, MmovePoint does nothing.
    /// </summary>
    public bool _fonaricHelth;

    public bool Testcam;

    public float vectUp = 0.4f;

    public float vectDown = -0.5f;

    public float _fildOfview = 35f;

    public float fildtime = 2f;

    public float _navspeedVew;

    public Camera _enemyCam;

    RaycastHit hitgolova;

    RaycastHit hitsNogi;

    FPSCharControlerPlayer _fpschar;

    /// <summary>
    /// Wait time counted at a finished patrol leg.
    /// </summary>
    public float _ptm;

    public bool _infoplayerDead;

    Rigidbody _rigbody;

    float _timerRaycast;   
    [Tooltip("частота пуска луча")]
    public float _interval = 0.4f;

    public float testdistans;

    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
        // Waypoints come from the EnemWaypoint component on the same object.
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        if (anim == null) { anim = GetComponentInChildren<Animator>(); }
        t = 0;
        _camPlayer = Camera.main;
        animplayer = _camPlayer.GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        Testcam = false;
        ok = false;
        _Playeractiv = false;
        _waypointActive = true;
        ChangPoint();
        // OnTriggerExit sets the priority back to this same value.
        navagent.avoidancePriority = 50;
        _enemyCam.enabled = false;
    }

    void Update()
    {
        // Static flag shared by every instance; once the player is dead, this enemy stands idle.
        _infoplayerDead = FPSCharControlerPlayer._playerdead;
        if (_infoplayerDead)
        {
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0);
            return;
        }
        _navspeedVew = navagent.velocity.magnitude;
        
        SerchPlayer();
    }

    void SerchPlayer()
    {
        Quaternion dirPlayer = Quaternion.LookRotation(_player.transform.position - transform.position);
        float angl = Quaternion.Angle(transform.rotation, dirPlayer);
    
        PlayerDistans = Vector3.Distance(transform.position + Vector3.up * 0.2f, _player.transform.position);

        // Cone and range gate; leaving it resets the aggro timer.
        if (angl < AnglV && PlayerDistans < Raydistans + 1)
        {
            Ray golova = new Ray(_headpoint.transform.position, _player.transform.position + Vector3.up * vectUp - _headpoint.transform.position);
            Ray nogi = new Ray(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown - _headpoint.transform.position);              
            Debug.DrawRay(_headpoint.transform.position, _player.transform.position + Vector3.up * vectUp - _headpoint.transform.position);
            Debug.DrawLine(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown);
            // The | operator runs both rays, so each hit field is refreshed before the Player tag
            // checks.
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
                else
                {
                    ok = false;
                }

                // Kill check runs in the same frame as the sighting, with no aggro delay.
                if (ok == true && PlayerDistans < _fitedistans)
                {
                    Dead();
                }
            }
            else
            {
                ok = false;
            }
        }
        else
        {
            ok = false;
            _tagr = 0;
        }

        if (ok == true && _Playeractiv == false)
        {
            // At 60 fps with _wateAgr 0.6, about 36 frames of steady sight start the chase.
            _tagr += Time.deltaTime;
            if (_tagr >= _wateAgr)
            {
                _Playeractiv = true;
                _fonaricHelth = false;
                _tagr = 0;
            }
        }

        // Lost sight during a chase: count down toward giving up.
        if (ok == false && _Playeractiv == true)
        {
            timelost = true;
            LostPlayer();
        }

        // Neither seen nor chasing: patrol mode comes back on.
        if (ok == false && _Playeractiv == false)
        {
            _tagr = 0;
            timelost = true;
            _waypointActive = true;                     
        }

        // MoveToPlayer needs _Playeractiv true and MmovePoint needs it false, so only one of them
        // acts in a frame.
        MoveToPlayer();

        MmovePoint();

    }

    /// <summary>
    /// Keeps chasing the player's live position until TLtime reaches _timerlost (4 s), then ends
    /// the chase, stops audio and restarts the patrol timer.
    /// </summary>
    void LostPlayer()
    {
        if(timelost && !_waypointActive)
        {
            if(TLtime < _timerlost)
            {
                MoveToPlayer();
            }
            TLtime += Time.deltaTime;
            if (TLtime >= _timerlost)
            {
                _doorpregrad = false;
                _Playeractiv = false;
                _aSourse.Stop();
                _waypointActive = true;
                t = 0;
                timelost = false;
                TLtime = 0;
            }
        }
        else
        {
            TLtime = 0;
        }

    }

    /// <summary>
    /// Adds a stop-and-turn reaction to the base damage handling.
    /// </summary>
    public override void TakeDamage()
    {
        base.TakeDamage();
        _fonaricHelth = true;
        FonarTake();
    }

    void FonarTake()
    {
        // Only when not chasing: stops, halts patrol and turns one Slerp step toward the player.
        if (_fonaricHelth == true && _Playeractiv == false)
        {
            _waypointActive = false;
            navagent.speed = 0f;
            anim.SetFloat("Forward", 0);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5);
            this.Invoke("FlFonar", _waitToPoint);
        }

        this.Invoke("FlFonar", _waitToPoint);
    }

    void FlFonar()
    {
        _fonaricHelth = false;
    }
    /// <summary>
    /// When another object tagged Enemy leaves this trigger, the avoidance priority is set back to
    /// 50.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Enemy")
        { 
            navagent.avoidancePriority = 50;
        }
    }
    
    void MmovePoint()
    {
        if (_waypointActive && _fonaricHelth == false && _Playeractiv == false)
        {
            AuMonstTolk(0, 10f);

            t += Time.deltaTime;

            // A leg ends when the point is within 1.25 units or _timerD has run out; the new point
            // is chosen only after a further wait longer than _waitToPoint.
            if (t > _timerD || navagent.remainingDistance <= 1.25f)
            {
                _ptm += Time.deltaTime;
                if (_ptm > _waitToPoint)
                {                   
                    ChangPoint();
                    t = 0;
                    _tReap = 0f;
                    _ptm = 0;

                }

            }
            // Counted as stuck when moving below _navspeed - 1 (1.5 with defaults) while still
            // away from the point; after 4 seconds a new point is picked.
            if (navagent.velocity.magnitude < _navspeed - 1f && navagent.remainingDistance > 1.25f)
            {
                _tReap += Time.deltaTime;
                if (_tReap >= 4f)
                {
                    ChangPoint();
                    t = 0;
                    _tReap = 0f;
                }
            }
            else
            {
                _tReap = 0;
            }

            navagent.speed = _navspeed;
            navagent.SetDestination(_WayPoint[wayPointIndex].transform.position);

            if (navagent.velocity.magnitude > 1.5f)
            {
                anim.SetFloat("Forward", .5f);
            }
            else
            {
                anim.SetFloat("Forward", .25f);
            }
        }
    }

    void ChangPoint()
    {
        // Integer Random.Range excludes its maximum, giving 0 to Length-1; the same point can be
        // picked again.
        wayPointIndex = UnityEngine.Random.Range(0, _WayPoint.Length);
    }

    /// <summary>
    /// Chase step: audio clip 1 with a 25-unit range, runs at navRunspeed toward the player's
    /// current position and turns toward them, unless _doorpregrad is set.
    /// </summary>
    void MoveToPlayer()
    {
        if (_Playeractiv == true)
        {
            _fonaricHelth = false;

            AuMonstTolk(1, 25f);
            _waypointActive=false;
            _Playeractiv = true;
            if (_doorpregrad == false)
            {

                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(_player.transform.position - transform.position), Time.deltaTime * 5);
                navagent.speed = navRunspeed;
                navagent.SetDestination(_player.transform.position);

                if (navagent.velocity.magnitude != 0f)
                {
                    anim.SetFloat("Forward", 1);
                }
                else
                {
                    anim.SetFloat("Forward", 0);
                }
            }
            else
            {
                navagent.speed = 0f;
                anim.SetFloat("Forward", 0);
               
            }
        }
    }

    /// <summary>
    /// Kills the player through their controller and starts the camera zoom.
    /// </summary>
    void Dead()
    {
        _fpschar.DeadPlayer();
        StartCoroutine(EnPlayerDead());
    }

    void GameOver()
    {
        animplayer.SetBool("Camfield", false);
        anim.SetBool("GetUp", false);
        StopAllCoroutines();

    }

    /// <summary>
    /// Play is called only when the source is silent, so calling this every frame does not restart
    /// the sound.
    /// </summary>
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
    /// Loops until StopAllCoroutines, easing the field of view toward _fildOfview by Time.deltaTime
    /// * fildtime of the remaining gap each frame.
    /// </summary>
    IEnumerator EnPlayerDead()
    {
        while (true)
        {
            _enemyCam.enabled = true;
            _enemyCam.fieldOfView = Mathf.Lerp(_enemyCam.fieldOfView, _fildOfview, Time.deltaTime * fildtime);


            yield return null;
        }
    }

}
