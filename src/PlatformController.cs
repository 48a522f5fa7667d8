/*
 * A player controller for a side-scrolling platformer built on Unity's CharacterController. Each
 * frame, Update reads the InControl gamepad, an on-screen Joystick3D and the keyboard, and builds
 * a horizontal movement vector. It adds the stored vertical velocity and the global gravity,
 * scales the sum by deltaTime and moves the controller. The powerUp coroutine hides every costume
 * object, activates one, and retunes gravity, jump speed, runner speed, camera offset and
 * playerType, and those values change how Update and jump behave. Other public methods and
 * coroutines (cutscenes, hurt hops, the level ending) toggle noMoving, canControl, velocity and
 * the camera script to pause or redirect movement.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlatformController : MonoBehaviour
{
    /// <summary>
    /// Set to true in Awake only when the game runs inside the Windows editor.
    /// </summary>
    public bool onPC;
    public GameObject hudRight;
    public GameObject hudLeft;
    /// <summary>
    /// powerUp writes this to cameraScript.heightOffset during its reset, but a fixed value of 7
    /// and the per-type settings are applied after it.
    /// </summary>
    public int cameraHeightMain = 5;
    /// <summary>
    /// Y component of the global Physics.gravity, restored by Start, powerUp, nodragonCostume and
    /// endLevel. Because Update adds Physics.gravity to every move, this value also drives the
    /// player's own fall.
    /// </summary>
    public int MainGravity;
    public float startTime;
    public bool noMoving;
    public GameObject sledCam;
    public GameObject sledCamBG;
    public Camera normalCam;
    /// <summary>
    /// Set by a grounded jump or a jump-pad call, and cleared by the mid-air second jump, so each
    /// jump allows at most one extra air jump.
    /// </summary>
    public bool isJumping;
    /// <summary>
    /// While true, powerUp and nodragonCostume return without changing anything; makeChange clears
    /// it one second after a change.
    /// </summary>
    public bool isChanging;
    /// <summary>
    /// When true, Update ignores horizontal input and moves right at a constant runnerModeSpeed.
    /// </summary>
    public bool runnerStyle;
    public bool touchpads;
    /// <summary>
    /// Rebuilt every controlled frame in units per second, then combined with velocity and gravity
    /// and scaled to one frame's displacement.
    /// </summary>
    public Vector3 movement;
    public int dragonJump;
    public Joystick3D stick;
    public GameObject controls;
    public GameObject letterbox;
    public GameObject cam2;
    public cameraWithYoffset cameraScript;
    public GameObject fader;
    public bool canOffset = true;
    public bool keyboardEnabled;
    /// <summary>
    /// Free-flight mode, used by the submarine: vertical input maps straight to motion, velocity.y
    /// is zeroed each frame, and the fallspeed clamp is skipped.
    /// </summary>
    public bool coptor;
    public float floatSpeed;
    public bool limitSpeed;
    /// <summary>
    /// Floor for velocity.y in each controlled frame. For example, with fallspeed -20 a velocity.y
    /// of -35 becomes -20, which caps how fast the player falls.
    /// </summary>
    public int fallspeed;
    public int setfallSpeed;
    /// <summary>
    /// 0 after moving right and 1 after moving left, judged from the controller's actual velocity.
    /// </summary>
    public int facing = 1;
    public int howFast;
    public GameObject speedParticle;
    public int winkZoom = 10;
    public Animation animationGuy;
    public AudioSource jumpSoundDragon;
    public AudioSource jumpSound;
    public bool canControl = true;
    public float moveH;

    // placholders to flip when using power ups
    public GameObject camera1;
    public GameObject guyToFlip;
    public GameObject boxBase;
    public GameObject dragBase;
    public GameObject mainChar;
    public GameObject dragon;
    public GameObject submarine;
    public GameObject boxCoptor;
    public GameObject spaceGuy;
    public GameObject sledDude;
    public GameObject sledDude2;
    public GameObject cartDude;
    public GameObject jetpackDude;
    public GameObject endGuy;
    public GameObject buggy;
    public GameObject footBopper;

    // jetpac stuff
    public ParticleSystem jetflames;
    public GameObject shootButton;
    public AudioSource beatLevelSound;
    public bool canMoveL = true;
    private bool canMoveR = true;
    public float subspeed;
    public bool waterjump;
    public int forwardSpeed;
    public int backwardSpeed;
    public int runSpeed;
    public int runnerModeSpeed;
    public int jumpSpeed;
    public int setjumpSpeed;
    public float inAirMultiplier = 0.25f;
    /// <summary>
    /// While canJet is true and an up input is held, Update sets velocity.y to this value instead
    /// of adding it; the bug-copter power-up raises it to 15.
    /// </summary>
    public float thrust = 0.3f;
    public int jetpackGravity = 5;
    private Transform thisTransform;
    private CharacterController character;
    /// <summary>
    /// Holds accumulated vertical speed, plus horizontal speed from buggyHit. Update zeroes the
    /// whole vector whenever the controller ends a move grounded.
    /// </summary>
    private Vector3 velocity;
    public bool canJump = true;
    public bool canSpin = true;
    public bool canPunch = true;
    public bool punch;
    public int zpos;
    public GameObject[] winkface;
    public AudioSource warpSound;
    /// <summary>
    /// Assigned 1 (main guy, space guy, dragon), 2 (submarine, bug copter: jump input ignored), 3
    /// (sled, cart, buggy: no air jump, no jump pads) or 5 (jetpack: flames and fuel drain).
    /// </summary>
    public int playerType = 1;
    public int _connectedControllerId = -1;
    public string player;
    public bool canJet;
    public GameObject fuelParent;
    /// <summary>
    /// Drains while a type 5 player boosts; outOfFuel runs once it reaches zero, and fuelUp refills
    /// it to 100.
    /// </summary>
    public float jetFuel = 100f;
    public float maxFuel = 100f;
    public GameObject fuelbar;
    public scoreKeeper scoring;
    public ParticleSystem spaceParts;
    public AudioSource boostSound;
    public AudioSource boostClip;
    public Texture GPBGnorm;
    public Texture GPBGsub;
    public Texture GPBGspace;
    public Texture GPBGSky;
    public GameObject GPbackground;
    public GameObject headBopper;

    public virtual void Awake()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor) onPC = true;

        // Reads the stored player string, which other code can then read from the public player
        // field.
        player = PlayerPrefs.GetString("player");

    }

    // Use this for initialization
    public virtual void Start()
    {
        jumpSpeed = setjumpSpeed;
        Physics.gravity = new Vector3(0, MainGravity, 0);

        fallspeed = setfallSpeed;

        thisTransform = (Transform) GetComponent(typeof(Transform));
        character = (CharacterController) GetComponent(typeof(CharacterController));

        //hides dragon
        dragon.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Coroutine that first returns the player to a base state (main gravity, no flight, playerType
    /// 1, all costumes hidden, head bopper on) and then applies the settings of the requested type.
    /// A number that matches no branch, such as 10, leaves that base state with no costume shown.
    /// Every accepted call ends by starting makeChange.
    /// </summary>
    public virtual IEnumerator powerUp(int powerUpType)
    {
        if (!isChanging)
        {
            Debug.Log("power up sent " + powerUpType);

            shootButton.SetActive(false);
            Time.timeScale = 1;

            // Physics.gravity is global, so this also changes gravity for every other physics body
            // in the scene.
            Physics.gravity = new Vector3(0, MainGravity, 0);
            coptor = false;
            playerType = 1;

            cameraScript.heightOffset = cameraHeightMain;
            runnerStyle = false;
            jumpSpeed = setjumpSpeed;
            footBopper.gameObject.SetActiveRecursively(false);
            spaceGuy.gameObject.SetActive(false);

            dragon.gameObject.SetActiveRecursively(false);
            boxCoptor.gameObject.SetActiveRecursively(false);
            submarine.gameObject.SetActiveRecursively(false);
            sledDude.gameObject.SetActiveRecursively(false);
            sledDude2.gameObject.SetActiveRecursively(false);
            mainChar.gameObject.SetActiveRecursively(false);
            cartDude.gameObject.SetActiveRecursively(false);
            buggy.gameObject.SetActiveRecursively(false);
            jetpackDude.gameObject.SetActiveRecursively(false);
            headBopper.gameObject.SetActiveRecursively(true);

            // This value overrides cameraHeightMain and remains for every type except 5, which
            // lowers it to 3.
            cameraScript.heightOffset = 7;
            canJet = false;


            if (powerUpType == 1)
            {
                Debug.Log("transform to main guy");
                guyToFlip = boxBase;
                footBopper.gameObject.SetActiveRecursively(true);
                mainChar.gameObject.SetActiveRecursively(true);
                unwink();
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
            }

            if (powerUpType == 2)
            {
                Debug.Log("transform to space guy");
                guyToFlip = spaceGuy;
                footBopper.gameObject.SetActiveRecursively(true);
                spaceGuy.gameObject.SetActive(true);
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGspace;

                shootButton.SetActive(true);
            }

            // Submarine: gravity is zero and coptor is on, so Update flies freely on both axes.
            // After a 0.1 second wait, velocity.y is cleared again so any vertical speed gained
            // meanwhile is dropped.
            if (powerUpType == 3)
            {
                Debug.Log("transform to Submarine");
                playerType = 2;
                velocity.y = 0;
                Physics.gravity = new Vector3(0, 0, 0);
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGsub;
                coptor = true;
                velocity.y = 0;
                headBopper.gameObject.SetActiveRecursively(false);
                submarine.gameObject.SetActiveRecursively(true);
                shootButton.SetActive(true);
                yield return new WaitForSeconds(0.1f);
                velocity.y = 0;
            }


            // Sled runner: a higher jump of 39 under a lighter -20 gravity, auto-running at 12.
            if (powerUpType == 4)
            {
                Debug.Log("transform to sled");
                playerType = 3;
                runnerStyle = true;
                velocity.y = 0;
                sledDude.gameObject.SetActiveRecursively(true);
                jumpSpeed = 39;
                Physics.gravity = new Vector3(0, -20, 0);
                runnerModeSpeed = 12;
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
            }

            // Second sled: unlike type 4, this does not set gravity, so it keeps MainGravity from
            // the reset above.
            if (powerUpType == 5)
            {
                Debug.Log("transform to sled");
                playerType = 3;
                runnerStyle = true;
                velocity.y = 0;
                sledDude2.gameObject.SetActiveRecursively(true);
                runnerModeSpeed = 12;
                jumpSpeed = 39;
                cameraScript.heightOffset = 3;
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
            }

            if (powerUpType == 6)
            {
                Debug.Log("transform to cartride");
                playerType = 3;
                runnerStyle = true;
                velocity.y = 0;
                cartDude.gameObject.SetActiveRecursively(true);
                jumpSpeed = 39;
                Physics.gravity = new Vector3(0, -20, 0);
                runnerModeSpeed = 14;
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
            }

            // Jetpack walker: free horizontal control, with playerType 5 enabling flames on jump
            // and fuel drain when boosting.
            if (powerUpType == 7)
            {
                Debug.Log("transform to jetpack dude");
                playerType = 5;
                runnerStyle = false;
                velocity.y = 0;
                jetpackDude.gameObject.SetActiveRecursively(true);
                footBopper.gameObject.SetActiveRecursively(true);
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGspace;
                shootButton.SetActive(true);

            }

            // Bug copter: canJet is on with a thrust of 15 under a gentle -8 gravity. Because
            // playerType is 2, Space does nothing and lift comes only from the jet inputs.
            if (powerUpType == 8)
            {
                Debug.Log("transform to bugcopter");
                playerType = 2;
                runnerStyle = false;
                velocity.y = 0;
                coptor = false;
                boxCoptor.gameObject.SetActiveRecursively(true);
                canJet = true;
                headBopper.gameObject.SetActiveRecursively(false);
                Physics.gravity = new Vector3(0, -8, 0);
                thrust = 15;
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGSky;
            }

            // Dragon runner: the jump height comes from dragonJump, gravity is -30, and the camera
            // switches immediately rather than after runnerCam's delay.
            if (powerUpType == 9)
            {
                Debug.Log("transform to dragon");
                playerType = 1;
                runnerStyle = true;
                footBopper.gameObject.SetActiveRecursively(true);
                velocity.y = 0;
                dragon.gameObject.SetActiveRecursively(true);
                runnerModeSpeed = 14;
                Physics.gravity = new Vector3(0, -30, 0);
                jumpSpeed = dragonJump;
                runnerDragCam();
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
            }

            // Buggy: the fastest auto-run at 17. The controller's capsule is widened to radius 1.8
            // with its center raised to 1.66, and no other branch of this method resets those
            // values.
            if (powerUpType == 11)
            {
                Debug.Log("transform to Buggy");
                playerType = 3;
                runnerStyle = true;
                velocity.y = 0;
                buggy.gameObject.SetActiveRecursively(true);
                runnerModeSpeed = 17;
                StartCoroutine(runnerCam());
                shootButton.SetActive(true);
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGnorm;
                CharacterController controller = (CharacterController) GetComponent(typeof(CharacterController));
                controller.radius = 1.8f;
                float centerY = 1.66f;
                Vector3 center;
                center = controller.center;
                center.y = centerY;
                controller.center = center;
            }

            // Jetpack runner: auto-runs at 14 with playerType 5.
            if (powerUpType == 12)
            {
                Debug.Log("transform to jetpack runner mode");
                playerType = 5;
                runnerStyle = false;
                velocity.y = 0;
                jetpackDude.gameObject.SetActiveRecursively(true);
                runnerStyle = true;
                runnerModeSpeed = 14;
                shootButton.SetActive(true);
                StartCoroutine(runnerCam());
                GPbackground.GetComponent<Renderer>().material.mainTexture = GPBGspace;
                // Sent to this object and its children; DontRequireReceiver keeps Unity quiet when
                // none of them handles the message.
                gameObject.BroadcastMessage("changeBoltSpeed", SendMessageOptions.DontRequireReceiver);
            }

            StartCoroutine(makeChange());
        }
    }

    /// <summary>
    /// Refills fuel, shows the fuel display and resets the bar to full green.
    /// </summary>
    public virtual void fuelUp()
    {
        Debug.Log("fuel up");
        canJet = true;
        fuelParent.SetActive(true);

        jetFuel = 100;
        boostSound.Play();
        // The bar width is jetFuel squared over maxFuel: 100 gives 100, while 50 would give 25, so
        // the bar shrinks faster as fuel runs low.
        float newScale = jetFuel * (jetFuel / maxFuel);
        Vector3 scale;
        scale = fuelbar.transform.localScale;
        scale.x = newScale;
        fuelbar.transform.localScale = scale;
        fuelbar.GetComponent<Renderer>().material.color = Color.green;
    }

    public virtual void outOfFuel()
    {
        Debug.Log("out of fuel");
        canJet = false;
        fuelParent.SetActive(false);
    }

    public virtual void warpPlay()
    {
        spaceParts.Play();
    }

    public virtual void warpStop()
    {
        spaceParts.Stop();
    }

    public virtual void WarpSound()
    {
        warpSound.Play();
    }

    public virtual void zposReset()
    {
        zpos = 0;
    }

    public virtual void zposSpawnSet(int OWposZ)
    {
        zpos = OWposZ;
    }

    /// <summary>
    /// Restores normal fall speed and jump height after a water jump. It then broadcasts makeJump,
    /// which this component receives itself, so a type 1, 4 or 5 player is launched.
    /// </summary>
    public virtual void fallSpeed()
    {
        fallspeed = setfallSpeed;
        waterjump = false;
        jumpSpeed = setjumpSpeed;

        gameObject.BroadcastMessage("makeJump");
    }

    /// <summary>
    /// Turns off keyboard input and hides the dragon and main character.
    /// </summary>
    public virtual void beatLevel()
    {
        keyboardEnabled = false;
        dragon.gameObject.SetActive(false);
        mainChar.gameObject.SetActive(false);

        Debug.Log("end level PC script from fundtion beatLevel - this can probably go");
    }

    public virtual void OnEndGame()
    {
    }

    /// <summary>
    /// These wrappers start powerUp as a coroutine, so a plain message call can trigger a costume
    /// change.
    /// </summary>
    public virtual void submarineCostume()
    {
        StartCoroutine(powerUp(3));
    }

    public virtual void coptorCostume()
    {
        StartCoroutine(powerUp(8));
    }

    public virtual void sled()
    {
        StartCoroutine(powerUp(4));
    }

    public virtual void dragonCostume()
    {
        StartCoroutine(powerUp(9));
    }

    /// <summary>
    /// Makes later air-jump flips animate the dragon base instead of the box base.
    /// </summary>
    public virtual void setDragonGame()
    {
        guyToFlip = dragBase;
    }

    /// <summary>
    /// A lighter way back to the main character than powerUp(1): it restores the normal camera,
    /// hides only some costumes and pops the main character in. It sets isChanging itself, which
    /// blocks powerUp and this method for one second.
    /// </summary>
    public virtual void nodragonCostume()
    {
        Debug.Log("old power up emergency");
        guyToFlip = boxBase;

        if (!isChanging)
        {
            Time.timeScale = 1;

            Physics.gravity = new Vector3(0, MainGravity, 0);
            coptor = false;
            playerType = 1;
            cameraScript.heightOffset = 5;
            normalCam.enabled = true;
            sledCam.gameObject.SetActiveRecursively(false);

            noMoving = false;
            footBopper.gameObject.SetActiveRecursively(true);

            dragon.gameObject.SetActiveRecursively(false);
            boxCoptor.gameObject.SetActiveRecursively(false);

            submarine.gameObject.SetActiveRecursively(false);
            sledDude.gameObject.SetActiveRecursively(false);
            mainChar.gameObject.SetActiveRecursively(true);

            // playerType is already 1 here, so makeJump fires, and jumpSpeed still holds the
            // runner value (for example 39) because it is reset only on the next line.
            if (runnerStyle) makeJump();
            jumpSpeed = setjumpSpeed;
            runnerStyle = false;

            iTweenEvent.GetEvent(mainChar, "pop").Play();
            unwink();

            isChanging = true;
            StartCoroutine(makeChange());
        }
    }

    /// <summary>
    /// Starts the camera's runner mode and locks the horizontal offset at 15 after two seconds.
    /// </summary>
    public virtual IEnumerator runnerCam()
    {
        cameraScript.runner();
        yield return new WaitForSeconds(2);

        canOffset = false;
        cameraScript.horOffset = 15;
    }

    public virtual void runnerDragCam()
    {
        cameraScript.runnerDrag();
        canOffset = false;
        cameraScript.horOffset = 15;
    }

    /// <summary>
    /// Clears isChanging one second after a change.
    /// </summary>
    public virtual IEnumerator makeChange()
    {
        yield return new WaitForSeconds(1);

        isChanging = false;
    }

    /// <summary>
    /// noMoving skips Update's whole movement block, so the player freezes in place with no gravity
    /// and no Move.
    /// </summary>
    public virtual void cantMove()
    {
        Debug.Log("cant move called");
        noMoving = true;
    }

    /// <summary>
    /// Unlike cantMove, this clears canControl: input is ignored, but gravity and Move still run,
    /// so the player can still fall.
    /// </summary>
    public virtual void cantMoveEnd()
    {
        Debug.Log("cant move called");
        canControl = false;
    }

    public virtual void canMove()
    {
        noMoving = false;
    }

    /// <summary>
    /// The first press while grounded jumps and snaps z to zpos. A second press in the air, allowed
    /// only once per jump and never for type 3, gives an air jump. Walking off a ledge leaves
    /// isJumping false, so no air jump is possible after that. Type 2 never jumps here.
    /// </summary>
    public virtual void jump()
    {
        if (!noMoving)
        {
            if (character.isGrounded && playerType != 2)
            {
                // Grounded state comes from the previous frame's Move, because isGrounded reflects
                // the last Move call.
                velocity.y = jumpSpeed;

                // Puts the player back on the depth lane set by zposSpawnSet or zposReset.
                int zPos = zpos;
                Vector3 pos;
                pos = transform.position;
                pos.z = zPos;
                transform.position = pos;

                jumpSound.Play();

                if (playerType == 5) jetflames.Play();

                isJumping = true;
            }
            else
            {
                if (isJumping && playerType != 3)
                {
                    StartCoroutine(scoring.jump());

                    velocity.y = jumpSpeed;

                    // The flip animation runs only in the air, and not in runner mode or for the
                    // jetpack.
                    if (!character.isGrounded & !runnerStyle & playerType != 5)
                        iTweenEvent.GetEvent(guyToFlip, "flip").Play();

                    jumpSound.Play();

                    if (playerType == 5) jetflames.Play();

                    isJumping = false;
                }
            }
        }
    }

    public virtual void shoot()
    {
        gameObject.BroadcastMessage("Shoot", SendMessageOptions.DontRequireReceiver);
    }


    /// <summary>
    /// Runs input and movement once per frame. Shooting is read before the noMoving check, so it
    /// still works during cutscenes.
    /// </summary>
    public virtual void Update()
    {
        float padY = InControl.InputManager.ActiveDevice.LeftStickY;
        float padX = InControl.InputManager.ActiveDevice.LeftStickX;


        // Holding run raises forwardSpeed to runSpeed; otherwise it returns to a fixed 8.
        if (Input.GetKey(KeyCode.LeftShift) || InControl.InputManager.ActiveDevice.Action3.IsPressed)
            forwardSpeed = runSpeed;
        else forwardSpeed = 8;

        if (Input.GetKeyDown(KeyCode.LeftAlt) || Input.GetKeyDown(KeyCode.RightAlt) ||
            InControl.InputManager.ActiveDevice.RightBumper.WasPressed)
            shoot();


        if (!noMoving)
        {
            if (canControl)
            {
                if (onPC)
                {
                }

                // Input priority is gamepad X first, then the touch stick, then the keyboard axis.
                // The touch stick always uses runSpeed rather than forwardSpeed.
                if (!coptor)
                    if (padX == 0)
                    {
                        if (stick.position.x != 0) movement = Vector3.right * runSpeed * stick.position.x;
                        else movement = Vector3.right * Input.GetAxisRaw("Horizontal") * forwardSpeed;
                    }
                    else movement = Vector3.right * padX * forwardSpeed;

                if (coptor)
                {
                    if (padX == 0)
                    {
                        // The on-screen stick adds a constant sink of 1 unit per second, and only
                        // when its X is non-zero.
                        if (stick.position.x != 0)
                            movement = new Vector3(stick.position.x * forwardSpeed,
                                stick.position.y * forwardSpeed - 1, 0);
                        else
                            movement = new Vector3(Input.GetAxisRaw("Horizontal") * forwardSpeed,
                                Input.GetAxisRaw("Vertical") * forwardSpeed, 0);
                    }
                    else movement = new Vector3(padX * forwardSpeed, padY * forwardSpeed, 0);


                    // Keeps flight locked to the current depth lane.
                    int zPos = zpos;
                    Vector3 pos;
                    pos = transform.position;
                    pos.z = zPos;
                    transform.position = pos;

                    // Clears vertical speed so flight height changes only through input in this
                    // frame.
                    velocity.y = 0;
                }

                // Overrides every horizontal input chosen above.
                if (runnerStyle) movement = Vector3.right * runnerModeSpeed;

                if (!coptor) velocity.y = Mathf.Max(velocity.y, fallspeed);

                //JUMP
                if (playerType != 2)
                    if (Input.GetKeyDown(KeyCode.Space) || InControl.InputManager.ActiveDevice.Action1.WasPressed)
                        jump();

                // Any up key, action 2, the left bumper or the touch stick pushed above half its
                // range holds the jet.
                if (canJet)
                    if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) ||
                        InControl.InputManager.ActiveDevice.Action2.IsPressed ||
                        InControl.InputManager.ActiveDevice.LeftBumper.IsPressed || stick.position.y > 0.5f)
                    {
                        if (!boostClip.isPlaying) boostClip.Play();

                        velocity.y = thrust;


                        if (playerType == 5)
                        {
                            jetflames.Play();
                            jetSound();
                            // Burns 15 fuel per second, so a full tank of 100 lasts about 6.7
                            // seconds of boosting.
                            jetFuel -= 15 * Time.deltaTime;

                            float newScale = jetFuel * (jetFuel / maxFuel);
                            Vector3 scale;
                            scale = fuelbar.transform.localScale;
                            scale.x = newScale;
                            fuelbar.transform.localScale = scale;

                            // The bar is green at 60 and above, yellow from 30 up to below 60, and
                            // red below 30; exactly 60 is green and exactly 30 is yellow.
                            if (jetFuel >= 60) fuelbar.GetComponent<Renderer>().material.color = Color.green;
                            else if (jetFuel <= 60 && jetFuel >= 30) fuelbar.GetComponent<Renderer>().material.color = Color.yellow;
                            else if (jetFuel <= 30) fuelbar.GetComponent<Renderer>().material.color = Color.red;

                            if (jetFuel <= 0) outOfFuel();
                        }
                    }
                    else
                    {
                        boostClip.Stop();
                    }
            }

            // When airborne, velocity.y gains twice the gravity per second. With gravity -20 and a
            // 0.02 second frame, it drops by 0.8 each frame, on top of the raw gravity added
            // below.
            if (!character.isGrounded || waterjump)
                velocity.y = velocity.y + Physics.gravity.y * Time.deltaTime * 2;

            // Sums units-per-second terms, then scales them to this frame. For example, a runner
            // at 12 with a 0.02 second frame moves 0.24 units right, plus the gravity term.
            movement += velocity;
            movement += Physics.gravity;
            movement *= Time.deltaTime;

            character.Move(movement);

            // Landing wipes all stored speed, including the backward push from buggyHit.
            if (character.isGrounded) velocity = Vector3.zero;
        }

        // Both checks read the controller's actual velocity.
        if (character.velocity.x > 0.2f) facing = 0;
        // Speeds between -0.2 and 0.2 leave facing unchanged, so a player standing still keeps the
        // last direction.
        if (character.velocity.x < -0.2f) facing = 1;
    }

    public virtual void jetSound()
    {
        if (!boostClip.isPlaying) boostClip.Play();
    }

    /// <summary>
    /// Centers the camera horizontally and stops other code from changing the offset.
    /// </summary>
    public virtual void noOffset()
    {
        canOffset = false;
        cameraScript.horOffset = 0;
    }

    public virtual void Offset()
    {
        canOffset = true;
    }

    public virtual void endlessOffset()
    {
        canOffset = false;
        cameraScript.horOffset = 15;
    }

    /// <summary>
    /// Only types 1, 4 and 5 respond, so sled, cart, buggy, submarine and bug copter ignore jump
    /// pads.
    /// </summary>
    public virtual void makeJump()
    {
        // for jump pads
        // run man and dragon and jetpac and fan
        if (playerType == 1 || playerType == 4 || playerType == 5)
        {
            velocity.y = jumpSpeed;
            isJumping = true;
        }
    }

    /// <summary>
    /// Doubles the launch but leaves isJumping unchanged, so an air jump follows only if one was
    /// already pending.
    /// </summary>
    public virtual void makeJumpBossBig()
    {
        velocity.y = jumpSpeed * 2;
    }

    /// <summary>
    /// For example, a jumpSpeed of 39 launches at 46.8, and an air jump stays available.
    /// </summary>
    public virtual void makeJumpBig()
    {
        // for ended position up top
        velocity.y = jumpSpeed * 1.2f;
        isJumping = true;
    }

    public virtual void makeJumpBigHuge()
    {
        velocity.y = jumpSpeed * 2;
        isJumping = true;
    }

    /// <summary>
    /// Spins the buggy, bounces it 1.1 times the jump speed and drives it backwards.
    /// runnerModeSpeed stays at -10 until another power-up sets it again. After 0.4 seconds, 3
    /// damage is sent to the score keeper.
    /// </summary>
    public virtual IEnumerator buggyHit()
    {
        iTweenEvent.GetEvent(buggy, "spin").Play();
        velocity.y = jumpSpeed * 1.1f;
        runnerModeSpeed = -10;
        velocity.x = -10;

        // player loses 3 crystals
        yield return new WaitForSeconds(0.4f);
        var damage = 3;
        scoring.SendMessage("ApplyDamage",damage);

    }

    /// <summary>
    /// Knockback: control is disabled and, except for type 2, the foot bopper is removed and the
    /// player hops. WaitForSeconds uses scaled time, so at 0.1 time scale the 0.01 second wait
    /// lasts about 0.1 real seconds. Control returns 0.4 seconds after normal speed resumes.
    /// </summary>
    public virtual IEnumerator hurtHop()
    {
        canControl = false;

        if (playerType != 2)
        {
            StartCoroutine(removeBopper());
            velocity.y = jumpSpeed;
        }

        Time.timeScale = 0.1f;

        yield return new WaitForSeconds(0.01f);

        Time.timeScale = 1;

        yield return new WaitForSeconds(0.4f);

        canControl = true;
    }

    /// <summary>
    /// Hides the foot bopper for half a second, then shows it again.
    /// </summary>
    public virtual IEnumerator removeBopper()
    {
        footBopper.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        footBopper.SetActive(true);
    }

    /// <summary>
    /// Sets upward speed to half the jump speed.
    /// </summary>
    public virtual IEnumerator stopJump()
    {
        velocity.y = jumpSpeed * 0.5f;
        yield return new WaitForSeconds(0.2f);
    }

    public virtual void coptorThrust()
    {
        velocity.y = jumpSpeed * 0.1f;
    }

    /// <summary>
    /// Stops input, destroys any music objects found by these names (a missing one is skipped),
    /// then plays the level-complete sound.
    /// </summary>
    public virtual void endMusic()
    {
        cantMoveEnd();

        var tempMusic = GameObject.Find("gameMusic");
        if (tempMusic) Destroy(tempMusic);

        var soundKeyMusic = GameObject.Find("soundKeyMusic");
        if (soundKeyMusic) Destroy(soundKeyMusic);

        var bossMusic = GameObject.Find("bossMusic");
        if (bossMusic) Destroy(bossMusic);

        beatLevelSound.Play();
    }

    public virtual void CenterCam()
    {
        cameraScript.horOffset = 0;
    }

    /// <summary>
    /// Level-end sequence: revert to the main guy, stop running, end the music and center the
    /// camera. It starts a zoom that runs alongside the rest, winks at two seconds and ends the
    /// level after a further 1.5 seconds.
    /// </summary>
    public virtual IEnumerator levelComplete()
    {
        StartCoroutine(powerUp(1));
        unwink();

        removeSpeed();
        animationGuy.Stop("run");
        endMusic();
        CenterCam();

        StartCoroutine(winkZoomIn());
        yield return new WaitForSeconds(2);

        wink();
        yield return new WaitForSeconds(0.5f);

        unwink();
        yield return new WaitForSeconds(1);

        StartCoroutine(endLevel());
    }

    /// <summary>
    /// Swaps to the end-stage character, points the camera at the stage, launches the player and
    /// plays two iTween events, then starts the run animation two seconds later.
    /// </summary>
    public virtual IEnumerator endLevel()
    {
        cantMoveEnd();
        animationGuy["run"].wrapMode = WrapMode.Loop;
        animationGuy.Stop("run");

        Physics.gravity = new Vector3(0, MainGravity, 0);
        coptor = false;

        dragon.gameObject.SetActiveRecursively(false);
        boxCoptor.gameObject.SetActiveRecursively(false);

        mainChar.gameObject.SetActiveRecursively(false);

        endGuy.gameObject.SetActiveRecursively(true);

        cameraScript.horOffset = 0;
        cameraScript.Stage();

        makeJump();


        iTweenEvent.GetEvent(gameObject, "turnToStage").Play();
        iTweenEvent.GetEvent(gameObject, "endMove").Play();
        yield return new WaitForSeconds(2);

        animationGuy.Play("run");
    }

    /// <summary>
    /// Plays the iTween move and turn to the right with the end character running, then switches to
    /// the right-facing idle animation after three seconds.
    /// </summary>
    public virtual IEnumerator WalkRight1Seconds()
    {
        iTweenEvent.GetEvent(gameObject, "moveRight").Play();
        iTweenEvent.GetEvent(gameObject, "turnRight").Play();
        coptor = false;

        unwink();

        dragon.gameObject.SetActiveRecursively(false);
        boxCoptor.gameObject.SetActiveRecursively(false);

        mainChar.gameObject.SetActiveRecursively(false);

        endGuy.gameObject.SetActiveRecursively(true);

        unwink();

        animationGuy["run"].wrapMode = WrapMode.Loop;
        animationGuy.Play("run");

        yield return new WaitForSeconds(3);
        animationGuy.Play("idleRight");
    }

    public virtual void WalkLeft1Seconds()
    {
        iTweenEvent.GetEvent(gameObject, "moveLeft").Play();
        iTweenEvent.GetEvent(gameObject, "turnLeft").Play();
        coptor = false;

        unwink();

        dragon.gameObject.SetActiveRecursively(false);
        boxCoptor.gameObject.SetActiveRecursively(false);

        mainChar.gameObject.SetActiveRecursively(false);

        endGuy.gameObject.SetActiveRecursively(true);

        animationGuy["run"].wrapMode = WrapMode.Loop;
        animationGuy.Play("run");
    }

    public virtual void omgFace()
    {
        StartCoroutine(scoring.omg());
    }

    /// <summary>
    /// Looks up the camera by the object name "cam2" rather than through the cam2 field. It zooms
    /// out by winkZoom and back in after four seconds.
    /// </summary>
    public virtual IEnumerator winkZoomIn()
    {
        var cam = GameObject.Find("cam2");
        var camscript = (cameraWithYoffset) cam.GetComponent(typeof(cameraWithYoffset));
        camscript.ZoomOut(winkZoom);

        yield return new WaitForSeconds(4);

        camscript.ZoomIn();
    }

    public virtual void wink()
    {
        StartCoroutine(scoring.wink());
    }

    public virtual void unwink()
    {
    }

    public virtual void removeSpeed()
    {
        howFast = 0;
    }


    public virtual void fly()
    {
        velocity.y = jumpSpeed * 0.3f;
    }


    /// <summary>
    /// The local cameraScript shadows the field of the same name, so the cutscene drives the camera
    /// script found on cam2. Only the left HUD is hidden; cutsceneEnd restores both HUDs.
    /// </summary>
    public virtual void cutsceneRight()
    {

        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();
        cameraScript.boss();
    }

    public virtual void cutsceneLeft()
    {

        hudLeft.gameObject.SetActiveRecursively(false);
        
        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();
        cameraScript.key();
    }

    /// <summary>
    /// Flags the score keeper as in a cinematic, freezes the player and shows the letterbox for 7.5
    /// seconds while the camera plays its boss-win shot.
    /// </summary>
    public virtual IEnumerator beatSpaceBoss()
    {
        scoring.inCin = true;

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();

        StartCoroutine(cameraScript.beatSpaceBossCam());

        yield return new WaitForSeconds(7.5f);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();

        scoring.inCin = false;
    }

    /// <summary>
    /// The four beat cutscenes differ only in which camera coroutine they run. Each hides the left
    /// HUD and freezes the player for 3.5 seconds.
    /// </summary>
    public virtual IEnumerator cutscenebeat1()
    {
        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();

        StartCoroutine(cameraScript.beat1());

        yield return new WaitForSeconds(3.5f);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();
        hudLeft.gameObject.SetActiveRecursively(true);
    }

    public virtual IEnumerator cutscenebeat2()
    {
        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();

        StartCoroutine(cameraScript.beat2());

        yield return new WaitForSeconds(3.5f);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();
        hudLeft.gameObject.SetActiveRecursively(true);
    }

    public virtual IEnumerator cutscenebeat3()
    {
        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();

        StartCoroutine(cameraScript.beat3());

        yield return new WaitForSeconds(3.5f);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();
        hudLeft.gameObject.SetActiveRecursively(true);
    }

    public virtual IEnumerator cutscenebeat4()
    {
        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();

        StartCoroutine(cameraScript.beat4());

        yield return new WaitForSeconds(3.5f);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();
        hudLeft.gameObject.SetActiveRecursively(true);
    }

    public virtual void cutsceneMain()
    {
        hudLeft.gameObject.SetActiveRecursively(false);

        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        letterbox.GetComponent<Renderer>().enabled = true;
        cantMove();
        cameraScript.boss();
    }

    /// <summary>
    /// Undoes any cutscene: both HUDs are shown, the letterbox is hidden, movement resumes and the
    /// camera returns to following the player.
    /// </summary>
    public virtual void cutsceneEnd()
    {
        var cameraScript = (cameraWithYoffset) cam2.GetComponent(typeof(cameraWithYoffset));

        hudLeft.gameObject.SetActiveRecursively(true);
        letterbox.GetComponent<Renderer>().enabled = false;
        canMove();
        cameraScript.followPlayer();
        hudLeft.gameObject.SetActiveRecursively(true);
        hudRight.gameObject.SetActiveRecursively(true);
    }
}
