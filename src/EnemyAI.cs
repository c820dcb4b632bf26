/*
 * Drives an enemy that patrols random NavMesh waypoints, walks to noises it hears, chases the
 * player once it has seen them long enough, and kills them at close range. Start must run first,
 * since it fetches the components and the tagged player that every other method uses. Each frame
 * Update checks the player's static dead flag and then calls SerchPlayer. SerchPlayer runs the
 * view-cone and raycast test and updates the shared flags _Playeractiv, _waypointActive,
 * _fonaricHelth and _enemylisten, then calls MmovePoint and MoveToPlayer, which act only when
 * those flags allow. LostPlayer keeps a chase going for a grace period after sight is lost, and
 * TakeDamage pauses the enemy until FlFonar clears its flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class EnemyAI : enemHealth
{
    NavMeshAgent navagent;

    public LayerMask _mask;

    AudioSource _aSourse;

    public AudioClip[] _aClips;

    /// <summary>
    /// Replaced in Start by the array from the EnemWaypoint component on this object, so a value
    /// set here is not kept.
    /// </summary>
    public Transform[] _WayPoint;

    Animator anim;

    Animator animplayer;

    GameObject _player;

    /// <summary>
    /// Index into _WayPoint, chosen at random by ChangPoint.
    /// </summary>
    public int wayPointIndex;

    [Tooltip("для таймера если застрял")]
    public float _tReap = 5f;

    public float Raydistans = 20f;

    public float PlayerDistans;

    /// <summary>
    /// A visible player closer than this is killed; left at 0 the check never passes, because a
    /// distance is never below 0.
    /// </summary>
    public float _fitedistans;

    /// <summary>
    /// Longest time in seconds on one patrol leg before a new point is chosen, even if the current
    /// one was not reached.
    /// </summary>
    public float _timerD = 180f;

    public float t;

    /// <summary>
    /// Seconds of continuous sight while not yet chasing; compared with _wateAgr.
    /// </summary>
    float _tagr;

    /// <summary>
    /// True while chasing; set after the aggro delay and cleared by LostPlayer.
    /// </summary>
    public bool _Playeractiv;

    public bool _waypointActive;

    bool timelost;

    [Tooltip("Угол обзора у Противника")]
    public float AnglV = 80f;

    [Tooltip("задержка чтобы сагрится")]
    public float _wateAgr = 0.6f;

    public bool ok;

    /// <summary>
    /// Seconds since the player was last seen during a chase; every sighting sets it back to 0.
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
    /// Set by TakeDamage and cleared by FlFonar; while true, patrol and noise following stop.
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
    /// Seconds already waited at a finished patrol leg.
    /// </summary>
    public float _ptm;

    public bool _infoplayerDead;

    Rigidbody _rigbody;

    float _timerRaycast;
    [Tooltip("частота пуска луча")]
    public float _interval = 0.4f;

    public float testdistans;

    /// <summary>
    /// Shared noise source found in Start; its _oksaund, _positionSuain and _distansSaund fields
    /// drive noise following.
    /// </summary>
    ListenSaund _lsaund;
    public int _ssaundListen;

    public float _playerRunSaund = 20f;

    public float _playerWalkSaund = 5f;

    public Vector3 _saundpoint;

    Vector3 _target;

    /// <summary>
    /// True while walking to a noise; this blocks patrol in MmovePoint.
    /// </summary>
    public bool _enemylisten;

    void Start()
    {
        _rigbody = GetComponent<Rigidbody>();
        _WayPoint = GetComponent<EnemWaypoint>()._enemySpountPoint;
        navagent = GetComponent<NavMeshAgent>();
        _aSourse = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        // Falls back to an Animator on a child object when the root has none.
        if (anim == null) { anim = GetComponentInChildren<Animator>(); }
        _lsaund = FindObjectOfType<ListenSaund>();
        t = 0;
        _camPlayer = Camera.main;
        // The main camera's Animator is used only by GameOver.
        animplayer = _camPlayer.GetComponent<Animator>();
        _player = GameObject.FindGameObjectWithTag("Player");
        _fpschar = _player.GetComponent<FPSCharControlerPlayer>();
        _fonaricHelth = false;
        Testcam = false;
        ok = false;
        _Playeractiv = false;
        _waypointActive = true;
        // Picks the first waypoint before any Update reads wayPointIndex.
        ChangPoint();
        navagent.avoidancePriority = 50;
        // The enemy camera stays off until EnPlayerDead turns it on.
        _enemyCam.enabled = false;
    }

    void Update()
    {
        // The flag is static, so it is shared by every instance; while it is set, the agent is
        // stopped, the animation is idled and nothing else runs.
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
        // Angle between the enemy's facing and the direction to the player; a player directly
        // behind gives 180, which is outside the default AnglV of 80.
        Quaternion dirPlayer = Quaternion.LookRotation(_player.transform.position - transform.position);
        float angl = Quaternion.Angle(transform.rotation, dirPlayer);

        PlayerDistans = Vector3.Distance(transform.position + Vector3.up * 0.2f, _player.transform.position);

        // The +1 lets the range test pass slightly beyond the ray length, but the rays themselves
        // still stop at Raydistans.
        if (angl < AnglV && PlayerDistans < Raydistans + 1)
        {
            Ray golova = new Ray(_headpoint.transform.position, _player.transform.position + Vector3.up * vectUp - _headpoint.transform.position);
            Ray nogi = new Ray(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown - _headpoint.transform.position);
            Debug.DrawRay(_headpoint.transform.position, _player.transform.position + Vector3.up * vectUp - _headpoint.transform.position); 
            Debug.DrawLine(_headpoint.transform.position, _player.transform.position + Vector3.up * vectDown);
            // The non-short-circuit | makes both raycasts run, so both hit fields are filled
            // before the tag checks.
            if (Physics.Raycast(golova, out hitgolova, Raydistans, _mask) | Physics.Raycast(nogi, out hitsNogi, Raydistans, _mask))
            {               
                // The player counts as seen if the first _mask hit of either ray is tagged Player;
                // a wall in between makes that hit something else.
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
            // Leaving the cone or range resets the aggro timer, so only an unbroken sighting
            // starts a chase.
            ok = false;
            _tagr = 0;
        }

        if (ok == true && _Playeractiv == false)
        {
            // With _wateAgr 0.6 at 60 fps, about 36 frames of steady sight turn on the chase.
            _tagr += Time.deltaTime;
            if (_tagr >= _wateAgr)
            {
                _Playeractiv = true;
                _fonaricHelth = false;
                _tagr = 0;
            }
        }

        if (ok == false && _Playeractiv == true)
        {
            // Seen before but not now: LostPlayer counts toward giving up the chase.
            timelost = true;
            LostPlayer();
        }

        if (ok == false && _Playeractiv == false)
        {
            _tagr = 0;
            timelost = true;
           _waypointActive = true;
            
        }

        if (_fonaricHelth == false && _Playeractiv == false)
        {
            // A ListenSaund noise is checked before footsteps, and it is followed only when this
            // enemy is inside that noise's own radius.
            if (_lsaund._oksaund == true)
            {
                _saundpoint = _lsaund._positionSuain;
                float _distansSaund;
                _distansSaund = Vector3.Distance(transform.position, _saundpoint);
                if (_distansSaund <= _lsaund._distansSaund)
                {
                    _target = _saundpoint;
                    _enemylisten = true;
                }
            }
            else if (PlayerDistans <= _playerRunSaund & _fpschar._playerRun == true)
            {
                _target = _player.transform.position;
                _enemylisten = true;
            }

            else if (PlayerDistans <= _playerWalkSaund & _fpschar._playerWalk == true)
            {
                _target = _player.transform.position;
                _enemylisten = true;
            }

            if (_enemylisten == true)
            {
                // Noise following reuses the patrol clip and walk speed; the destination is sent
                // every frame, so a player position is a snapshot taken when the noise was heard.
                AuMonstTolk(0, 10f);
                navagent.speed = _navspeed;
                navagent.SetDestination(_target);
                if (navagent.velocity.magnitude > 1.5f)
                {
                    anim.SetFloat("Forward", .5f);
                }
                else
                {
                    anim.SetFloat("Forward", .25f);
                }
            }
            if (navagent != null)
            {
                // Reaching within 2 units, once the path has been computed, ends noise following.
                if (_enemylisten == true && !navagent.pathPending && navagent.remainingDistance <= 2f)
                {
                    _enemylisten = false;
                }
                if (_enemylisten == true)
                {
                    if (navagent.velocity.magnitude < 0.5f)
                    {
                        // Queues a recheck in 3 seconds; this happens on every frame in which the
                        // agent is nearly stopped.
                        this.Invoke("Distfalse", 3.0f);
                    }
                }
            }
        }
        else
        {
            // Damage reaction or a chase cancels noise following.
            _enemylisten = false;
        }

        // MmovePoint needs _Playeractiv false and MoveToPlayer needs it true, so only one of them
        // acts in a frame.
        MmovePoint();

        MoveToPlayer();





    }

    /// <summary>
    /// Runs through Invoke; it drops noise following only if the agent is still nearly stopped 3
    /// seconds later.
    /// </summary>
    void Distfalse()
    {


        if (navagent.velocity.magnitude < 0.5f)
        {
            _enemylisten = false;
        }

    }
    /// <summary>
    /// Grace period: keeps chasing the player's live position until TLtime reaches _timerlost, then
    /// ends the chase, stops audio and restarts the patrol leg timer; at 4 seconds and 60 fps that
    /// is 240 unseen frames.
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
            // Reached only when _waypointActive is true, which keeps the grace timer at 0.
            TLtime = 0;
        }

    }

    /// <summary>
    /// Adds a brief stop-and-turn reaction on top of the base damage handling.
    /// </summary>
    public override void TakeDamage()
    {
        base.TakeDamage();
        _fonaricHelth = true;
        FonarTake();
    }

    void FonarTake()
    {
        // Only when not chasing: stops the agent and patrol and turns one Slerp step toward the
        // player.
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
    /// Patrol step; it runs only when patrol mode is on and no damage reaction, chase or noise
    /// following is active.
    /// </summary>
    void MmovePoint()
    {
        if (_waypointActive && _fonaricHelth == false && _Playeractiv == false && _enemylisten == false)
        {
            AuMonstTolk(0, 10f);

            t += Time.deltaTime;

            // A leg ends when the point is within 1.25 units or _timerD has run out; after a
            // further wait of more than _waitToPoint (2 s by default), a new point is chosen.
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
            // Stuck test: with _navspeed 2.5, moving slower than 1.5 while still more than 1.25
            // from the point for 4 seconds picks another point.
            if(navagent.velocity.magnitude < _navspeed-1f && navagent.remainingDistance > 1.25f)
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

            // The blend value is 0.5 above 1.5 speed and 0.25 otherwise.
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
        // The integer Random.Range excludes its maximum, so the index runs from 0 to Length-1 and
        // can repeat the current point.
        wayPointIndex = UnityEngine.Random.Range(0, _WayPoint.Length);
    }

    /// <summary>
    /// Chase step: plays clip 1 with a 25-unit range, turns patrol off, and, unless _doorpregrad is
    /// set, runs at navRunspeed toward the player's current position while turning toward them.
    /// </summary>
    void MoveToPlayer()
    {
        if (_Playeractiv == true)
        {
            _fonaricHelth = false;


            AuMonstTolk(1, 25f);
            _waypointActive = false;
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
    /// Tells the player controller to die and starts the enemy camera zoom.
    /// </summary>
    void Dead()
    {
        _fpschar.DeadPlayer();
        StartCoroutine(EnPlayerDead());
    }

    /// <summary>
    /// StopAllCoroutines here also ends the endless EnPlayerDead loop.
    /// </summary>
    void GameOver()
    {
        animplayer.SetBool("Camfield", false);
        anim.SetBool("GetUp", false);
        StopAllCoroutines();

    }

    /// <summary>
    /// Clip and range are set on every call, but Play is called only when nothing is playing, so
    /// calling this every frame does not restart the sound.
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
    /// Each frame eases the field of view toward _fildOfview; with fildtime 2 at 60 fps, each step
    /// covers about 3% of the remaining gap.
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
