/*
 * Moves a first-person CharacterController with walk, run, crouch, jump and ladder modes, and
 * handles fall death and respawn. While _playerdead is false, Update runs MovePlayer, then
 * Runforces, which sets the speed used on the next frame, then PlayerDoun, which measures falls.
 * Input comes from the keyboard when _androidOFF is true; otherwise it comes from _runAxis and the
 * flags that CrouchActiv, JumpActive and RunActive toggle. DeadPlayer disables control and
 * schedules ZadanieEchLevelNewVar's DeadPlayer; UpPlayer restores control at AllScore's saved
 * position.
 */
using UnityEngine;


public class FPSCharControlerPlayer : MonoBehaviour
{

    public FPSCharControlerPlayer _fpschar;

    public float walkspeed = 4f;
    public float RunSpeed = 7f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;


    /// <summary>
    /// Static, so the death state is shared by all instances. Start and UpPlayer clear it and
    /// DeadPlayer sets it.
    /// </summary>
    public static bool _playerdead;

    public float _CurentSpeed;


    CharacterController _controller;

    /// <summary>
    /// Persists between frames. While airborne, only gravity changes it, so the horizontal velocity
    /// from the last grounded frame carries on.
    /// </summary>
    Vector3 moveDirection = Vector3.zero;
    public Vector3 m_OriginalCameraPosition;

    AudioSource a_Source;
    public AudioClip[] a_clipsStep;
    public float AudioWalkSpeed = 0.65f;
    public float AudioRunSpeed = 0.35f;

    [Space(30), Tooltip("audio смерть игрока")]
    public AudioClip _a_playerD;

    /// <summary>
    /// Step-sound timer: a step plays when it is 0, and it resets to 0 once it passes _audSpeed.
    /// </summary>
    float t;
    float _audSpeed;

    Camera m_Camera;
    Animator _camanim;
    public float newHeight = 0.7f;
    private float oldHeight;
    Vector3 newPos;

    public float speedcrouch = 5f;
    public bool ssit;

    Vector3 CentrVectorNew;
    Vector3 CentrVectorOld;

    public float crouchWalkSeed;

    public float CrouchRunSpeed;

    CameraFPS _camfps;
    MenuGlav _menu;

    [HideInInspector]
    public bool _crouchplayer;


    public LayerMask _mask;

    public float pushPower = 2f;

    /// <summary>
    /// Highest height reached during the current fall; PlayerDoun compares it with EndYPos on
    /// landing.
    /// </summary>
    public float StartYPos;

    public float EndYPos;

    bool DamegMe;

    /// <summary>
    /// A drop of more than this many world units, measured from StartYPos to the landing height,
    /// kills the player.
    /// </summary>
    public float DamegHold = 4;

    bool _firstcall;

    /// <summary>
    /// Seconds spent airborne off a ladder; more than 6 kills the player.
    /// </summary>
    float tmfall;

    public bool PROVPleerDead;

    public bool _isGrOk;

    /// <summary>
    /// While true, falls are not timed, and the next grounded frame re-baselines both fall heights.
    /// </summary>
    public bool _flip;

    [HideInInspector]
    public Vector2 _runAxis;
    [HideInInspector]
    public bool _jumpAxis;

    /// <summary>
    /// In touch mode, _jumpingOk marks a jump already used, so holding the jump toggle on gives
    /// only one jump.
    /// </summary>
    public bool _jumping;
    public bool _jumpingOk;

    public bool _runInput;
    public bool _androidOFF;

    /// <summary>
    /// When true, MovePlayer uses the ladder branch, which applies no gravity and no crouch
    /// handling.
    /// </summary>
    public bool _lestnicaVert;

    ADStart _adStart;

    public bool _playerRun;

    public bool _playerWalk;


    void Start()
    {
        // OffPL and UpPlayer disable and enable the instance found here.
        _fpschar = FindObjectOfType<FPSCharControlerPlayer>();
        _androidOFF = FindObjectOfType<MenuGlav>()._androiOff;

        _audSpeed = AudioWalkSpeed;
        _CurentSpeed = walkspeed;
        _controller = GetComponent<CharacterController>();
        oldHeight = _controller.height;
        // Puts the crouched capsule center at half the crouch height; with newHeight 0.7 the
        // center is at y 0.35, so the capsule bottom is at local y 0.
        CentrVectorNew = new Vector3(0, newHeight / 2, 0);
        CentrVectorOld = _controller.center;

        m_Camera = Camera.main;
        _camanim = m_Camera.GetComponent<Animator>();
        a_Source = GetComponent<AudioSource>();
        a_Source.Stop();

        m_OriginalCameraPosition = m_Camera.transform.localPosition;

        _camfps = GetComponent<CameraFPS>();

        _menu = GameObject.Find("All MENU").GetComponent<MenuGlav>();

        _camanim.SetBool("Camfield", false);
        // Fall measurement starts from the spawn height, and _flip makes the first grounded frame
        // re-baseline it.
        EndYPos = transform.position.y;
        StartYPos = transform.position.y;
        _playerdead = false;
        _flip = true;
        _adStart = FindObjectOfType<ADStart>();
    }

    void Update()
    {
        PROVPleerDead = _playerdead;

        if (_playerdead == false)
        {


            MovePlayer();
            Runforces();

            PlayerDoun();

        }

    }

    void MovePlayer()
    {

        // AllScore._crouCtr chooses between the C and LeftControl keys. In touch mode
        // _crouchplayer keeps the value CrouchActiv gave it.
        if (_androidOFF)
        {
            if (AllScore._crouCtr)
            {
                _crouchplayer = Input.GetKey(KeyCode.C);
            }
            else
            {
                _crouchplayer = Input.GetKey(KeyCode.LeftControl);
            }

        }


        // Ladder mode: vertical input moves the player along local up. When the input is upward it
        // also moves the player forward so they can climb off the top. Downward input on the
        // ground becomes ordinary walking, and downward input in the air keeps the pure vertical
        // vector.
        if (_lestnicaVert)
        {

            if (_androidOFF)
            {
                moveDirection = new Vector3(0, Input.GetAxis("Vertical"), 0);
            }
            else
            {
                moveDirection = new Vector3(0, _runAxis.y, 0);
            }


            if (_controller.isGrounded)
            {

                if(moveDirection.y > 0)
                {
                    if (_androidOFF)
                    {
                    moveDirection = new Vector3(0, Input.GetAxis("Vertical"), Input.GetAxis("Vertical"));
                    }
                    else
                    {
                    moveDirection = new Vector3(_runAxis.x, _runAxis.y, _runAxis.y);
                    }


                }
                else
                {
                   if (_androidOFF)
                   {
                     moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
                    }
                    else
                    {
                      moveDirection = new Vector3(_runAxis.x, 0, _runAxis.y);
                    }
                }

                




            }
            else
            {
                if(moveDirection.y > 0)
                {
                        if (_androidOFF)
                        {
                        moveDirection = new Vector3(0, Input.GetAxis("Vertical"), Input.GetAxis("Vertical"));
                        }
                        else
                        {
                        moveDirection = new Vector3(_runAxis.x, _runAxis.y, _runAxis.y);
                        }
                 }
                
            }


            

            // Converts to world space so that forward follows the yaw CameraFPS applies, then
            // scales by _CurentSpeed. Climbing therefore runs at walk or run speed.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= _CurentSpeed;
            
            if (_controller.enabled == true)
            {
                _controller.Move(moveDirection * Time.deltaTime);
            }
        }
        else
        {

        // Only a grounded frame rebuilds moveDirection from input. This also clears the downward y
        // that gravity built up on the previous frame.
        if (_controller.isGrounded && !_lestnicaVert)
            {
                if (_androidOFF)
                {
                    moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
               }
               else
               {
                    moveDirection = new Vector3(_runAxis.x, 0, _runAxis.y);
                }
            

            
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= _CurentSpeed;

            tmfall = 0;

            if (_menu._androiOff)
            {
                if (Input.GetButtonDown("Jump"))
                {
                    moveDirection.y = jumpSpeed;
                }
            }
            else
            {
                // A touch jump fires once. It is consumed here and allowed again only after
                // JumpActive toggles _jumping back to false.
                if(_jumping && !_jumpingOk)
                {
                    moveDirection.y = jumpSpeed;
                    _jumpingOk = true;
                }
            }

            // Step sounds play only above a speed of 1. The first frame plays a step, then t
            // counts up past _audSpeed and wraps to 0, giving about one step every 0.65 s when
            // walking or 0.35 s when running.
            if (_controller.velocity.magnitude > 1f)
            {
                    if (ssit == false && _playerRun == false)
                    {
                        _playerWalk = true;
                    }
                    else
                    {
                        _playerWalk = false;
                    }
                        
                if (t == 0)
                {
                    StepSaund();
                }
                t += Time.deltaTime;
                if (t > _audSpeed)
                {
                    t = 0;
                }
            }
        }

        if (_crouchplayer == true)
        {

            CrouchOn();


        }
        else
        {
            if (ssit == true)
            {
                 // The player stands up only if nothing on _mask lies within oldHeight straight
                 // up, so they stay crouched under low ceilings.
                 if (Physics.Raycast(transform.position, Vector3.up, oldHeight, _mask) == false)
                 {
                
                     CrouchOf();
                 }
            }
        }

        // While standing, the camera eases back to its original local position; CrouchOn eases it
        // down while crouched.
        if(ssit == false)
        {
        m_Camera.transform.localPosition = Vector3.Slerp(m_Camera.transform.localPosition, m_OriginalCameraPosition, speedcrouch * Time.deltaTime);
        }

        //vertikal forces
         moveDirection.y -= gravity * Time.deltaTime;

        //move player
        if (_controller.enabled == true)
        {
                // Applied after gravity, so airborne y falls by gravity × deltaTime each frame,
                // about 0.33 per frame at 60 fps. It is skipped while the controller is disabled
                // by death or hiding.
                _controller.Move(moveDirection * Time.deltaTime);


         }
        }




        // Runs after both branches and overrides the walk flag set earlier, using a 0.5 speed
        // threshold. It is false while crouched, running or on a ladder.
        if (ssit == false && _playerRun == false && _lestnicaVert == false)
        {

            if (_controller.velocity.magnitude > 0.5f)
            {
                _playerWalk = true;
            }
            else
            {
                _playerWalk = false;
            }
        }
        else
        {
            _playerWalk = false;
        }


    }




    void PlayerDoun()
    {

        // Counts airtime only after the first landing (when _flip is false) and only off ladders.
        if (_flip == false && _controller.isGrounded == false && _lestnicaVert == false)
        {
            tmfall += Time.deltaTime;

            if (tmfall > 6)
            {
                DeadPlayer();



            }

            // StartYPos follows the highest point of the fall. For example, a jump from 10 to a
            // peak of 11.5 that lands at 5 gives a drop of 6.5, which is over 4 and kills.
            if (transform.position.y > StartYPos)
            {
                _firstcall = true;
            }

            if (_firstcall == true)
            {

                StartYPos = transform.position.y;

                _firstcall = false;

            }


            EndYPos = transform.position.y;


        }


        if (_controller.isGrounded == true)
        {

            // On the first grounded frame after Start or a death, both heights are set to the
            // current height, so that landing is not judged.
            if (_flip == true)
            {
                EndYPos = transform.position.y;


                StartYPos = transform.position.y;

                _flip = false;
            }

            tmfall = 0;



            EndYPos = transform.position.y;

            // StartYPos is reset to the current height on every grounded frame, so walking down a
            // slope never adds up to a lethal drop.
            if (StartYPos - EndYPos > DamegHold)
            {

                DeadPlayer();



                _firstcall = true;
            }



            StartYPos = transform.position.y;









        }
    }



    /// <summary>
    /// Random.Range excludes its maximum, so the picked index runs from 1 to Length-1. The played
    /// clip is then swapped into slot 0 so it cannot be picked next time. At least two clips are
    /// needed.
    /// </summary>
    void StepSaund()
    {
        if ( ssit == false )
        {
            int n = Random.Range(1, a_clipsStep.Length);
            a_Source.clip = a_clipsStep[n];
            a_Source.PlayOneShot(a_Source.clip, 0.03f);
            a_clipsStep[n] = a_clipsStep[0];
            a_clipsStep[0] = a_Source.clip;
            
        }
    }

    /// <summary>
    /// Running needs Shift or the touch run toggle, and the player must not be crouched. _playerRun
    /// is true only while moving faster than 0.5.
    /// </summary>
    void Runforces()
    {
        if ((Input.GetKey(KeyCode.LeftShift) || _runInput == true) && ssit == false)
        {
             _CurentSpeed = RunSpeed;
            _audSpeed = AudioRunSpeed;

             if (_controller.velocity.magnitude > 0.5f)
            {
                _playerRun = true;
            }
            else
            {
                _playerRun = false;
            }

      }
            else
          {
            _CurentSpeed = walkspeed;
            _audSpeed = AudioWalkSpeed;
            _playerRun = false;
            }
        

    }

    /// <summary>
    /// Called on every frame the crouch input is held; it shrinks the capsule and eases the camera
    /// down to newHeight.
    /// </summary>
    void CrouchOn()
    {
        _controller.height = newHeight;
        newPos = new Vector3(m_OriginalCameraPosition.x, newHeight, m_OriginalCameraPosition.z);
        m_Camera.transform.localPosition = Vector3.Slerp(m_Camera.transform.localPosition, newPos, speedcrouch * Time.deltaTime);
        _controller.center = CentrVectorNew;

        ssit = true;

    }

    void CrouchOf()
    {
     
        _controller.center = CentrVectorOld;
        _controller.height = oldHeight;
        ssit = false;
    }



    /// <summary>
    /// The _playerdead guard makes repeat calls during one death, from the airtime limit or from
    /// landing, do nothing. It spends one health point, counts the death in AllScore, plays the
    /// death clip, fades to dark, and two seconds later invokes DeadPlayer on ZadanieEchLevelNewVar
    /// by name, if one exists.
    /// </summary>
    public void DeadPlayer()
    {
       
        if (_playerdead == false)
        {
            _playerdead = true;
            _flip = true;
            OffPL();

            AllScore.CurentPlayerHelth = AllScore.CurentPlayerHelth - 1;

            AllScore._PlayerDeadForAD += 1;

            a_Source.clip = _a_playerD;
            a_Source.PlayOneShot(a_Source.clip, 1);

            _menu.FadeDarkOn();


            ZadanieEchLevelNewVar levelNewVar;

            levelNewVar = FindObjectOfType<ZadanieEchLevelNewVar>();

            if(levelNewVar != null)

            levelNewVar.Invoke("DeadPlayer", 2);
            else
            print("Нет нифига ZadanieEchLevelNewVar");
        }
    }

    /// <summary>
    /// Disables look, the controller and the movement component, which stops Update from running.
    /// </summary>
    public void OffPL()
    {
        if (_camfps != null)
        {
            _camfps.enabled = false;
        }

        if (_controller != null)
        {
            _controller.enabled = false;
        }

        if (_camanim != null)
        {
            _camanim.SetBool("Camfield", false);
        }

        _fpschar.enabled = false;




    }

    /// <summary>
    /// Acts only while dead. It sets both fall heights to the saved height and teleports the player
    /// before re-enabling the CharacterController, so the respawn is not measured as a fall.
    /// </summary>
    public void UpPlayer()
    {
        if (_playerdead == true)

        {

            StartYPos = AllScore._playerSavesPosition.y;
            EndYPos = AllScore._playerSavesPosition.y;

            transform.position = AllScore._playerSavesPosition;

            if (_camfps != null)
            {
                _camfps.enabled = true;
            }

            if (_controller != null)
            {
                _controller.enabled = true;
            }

            _fpschar.enabled = true;

            if (_camanim != null)
            {
                _camanim.SetBool("Camfield", false);
            }

            Camera.main.fieldOfView = 60;



            _playerdead = false;

            _flip = false;


            _menu.FadeDarkOff();

        }

    }


    /// <summary>
    /// Touch-button toggles: each call flips its flag. Turning the jump toggle off also clears
    /// _jumpingOk so the next press can jump.
    /// </summary>
    public void CrouchActiv()
    {
        _crouchplayer = !_crouchplayer;
    }

    public void JumpActive()
    {
        _jumping = !_jumping;

        if(_jumping == false)
        {
            _jumpingOk = false;
        }

    }

    public void RunActive()
    {

        _runInput = !_runInput;
    }
}
