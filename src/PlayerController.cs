/*
 * Places the player on the GridController cell at [xBox, yBox], lets it step one row up or down
 * and turn left or right, and spawns or removes its shield to match AbilityShield. Each unpaused
 * frame, Update runs movement, camera and plane changes, attack targeting and shield syncing in
 * that order. A vertical step sets a pending flag that CamMovement turns into a one-step change of
 * the static planeType. planeType follows yBox (0 top, 1 middle, 2 bottom) and is read by
 * PlayerAnimation.
 */
using UnityEngine;

/* handles the movement and logic for player */
public class PlayerController : Character {

    public static int planeType = 0;
    private GameObject gm;
    [Tooltip("hit FX")]
    public GameObject attackFX;
    [Tooltip("Shiled sprite")]
    public GameObject shield;
    public GameObject shieldUp;
    public bool shieldOn;
    SpriteRenderer flipper;
    SpriteRenderer attackFlipper;
    public static bool isPaused = false;
    public AudioSource source;
    public AudioClip leftRight;
    public AudioClip upDown;
    [Tooltip("Minimum volume")]
    public float minVol = 0.5f;
    [Tooltip("Maximum volume")]
    public float maxVol = 1.0f;
    [Tooltip("How long hit FX lasts")]
    public float hitVTime = 1f;
    float vol;
    Camera cam;
    float camTime = 1.0f;
    bool camIsMovingUp = false;
    bool camIsMovingDown = false;
    public static bool camIsMoving;
    Vector3 velo = Vector3.zero;
    Vector3 leftHit;
    Vector3 rightHit;
    public static PlayerController instance;
    // Use this for initialization
    private void Awake()
    {
        // The first instance claims the static field, and a later copy is destroyed at the end of
        // the frame. The lines below still run on that copy first, so the shared statics are reset
        // even by a duplicate.
        if (instance == null)
            instance = this;
        else if (instance != null)
            Destroy(gameObject);
        camIsMoving = false;
        camIsMovingUp = false;
        camIsMovingDown = false;
        shieldOn = false;
        isPaused = false;
        faceRight = true;
        faceLeft = false;
        CanMove = null;
        CanHit = null;
        IsInvul = null;
        xBox = 1;
        yBox = 1;
    }
    
    void Start () {
        flipper = GetComponent<SpriteRenderer>();
        attackFlipper = attackFX.GetComponent<SpriteRenderer>();
        faceLeft = false;
        camIsMoving = false;
        planeType = 1;
        cam = Camera.main;
        source = GetComponent<AudioSource>();
        vol = Random.Range(minVol, maxVol);
        gm = GameObject.Find("GameManager");
        HP = gm.GetComponent<GameManager>().maxHP;
        // Level 5 multiplies the GameManager's maxHP by 20, so a maxHP of 5 becomes 100.
        if(GameManager.instance.currLevel == GameManager.Levels.Level5) {
            HP = HP * 20;
        }
    }

    //Movement and attack for the player while not paused
    private void PlayerCheck() {
        if (!isPaused) {
            Movement();
            Attack();
        }
    }

    private void Movement() //Player basic up-down + left-right movement.
    {
        // Snapping happens before any step below, so a changed yBox shows up as a new position on
        // the next frame.
        transform.position = GridController.grids[xBox, yBox].transform.position;
        camTime += Time.deltaTime;
        // camTime starts at 1, so the first step is immediate; after that a step needs more than
        // 0.75 seconds since the last one.
        if(camTime > 0.75f) {
            // Row 0 is the top of the board, so moving up decrements yBox, and the bounds here and
            // below keep it inside 0 to 2.
            if (GameManager.canGoUp == true && Input.GetAxis("Vertical") >= 0.01f && yBox > 0 && !camIsMoving) {
                yBox--; //The Grid moves vertically negative
                camIsMovingUp = true;
                camTime = 0;
                source.PlayOneShot(upDown, vol);
            }
            if (GameManager.canGoDown == true && Input.GetAxis("Vertical") <= -0.01f && yBox < 2 && !camIsMoving) {
                yBox++; //The Grid moves vertically positive
                camIsMovingDown = true;
                camTime = 0;
                source.PlayOneShot(upDown, vol);
            }
        }
        // The faceRight and faceLeft pair makes each turn flip only once, and both renderers are
        // toggled together so the hit FX keeps facing the player's way.
        if (Input.GetAxis("Horizontal") <= -0.01f && faceRight)
        {
            flipper.flipX = !flipper.flipX;
            attackFlipper.flipX = !attackFlipper.flipX;
            faceLeft = true;
            faceRight = false;
            source.PlayOneShot(leftRight, vol);
        }

        if (Input.GetAxis("Horizontal") >= 0.01f && faceLeft)
        {
            flipper.flipX = !flipper.flipX;
            attackFlipper.flipX = !attackFlipper.flipX;
            faceLeft = false;
            faceRight = true;
            source.PlayOneShot(leftRight, vol);
        }
        //go through all the keys in the keyboard/controller and log each key pressed
        foreach (KeyCode kcode in System.Enum.GetValues(typeof(KeyCode))){
            if (Input.GetKeyDown(kcode))
                 Debug.Log("KeyCode down: " + kcode);
        }
    }

    private void CamMovement() //Camera movement and plane changes
    {
        if (camIsMoving) {
            CamSmooth();
            camIsMoving = false;
        }
        if (camIsMovingUp) {
            if(planeType == 2) {
                planeType = 1;
                camIsMovingUp = false;
            } else if (planeType == 1) {
                planeType = 0;
                camIsMovingUp = false;
            }
        } else if (camIsMovingDown) {
            if(planeType == 0) {
                planeType = 1;
                camIsMovingDown = false;
            } else if (planeType == 1) {
                planeType = 2;
                camIsMovingDown = false;
            }
        } else if(ScreenShake.checkDone) {
            CamSmooth();
        }
    }

    private void CamSmooth() {
        // velo must live in a field because SmoothDamp updates it by reference between calls; 0.2
        // is the smoothing time in seconds.
        cam.transform.localPosition = Vector3.SmoothDamp(cam.transform.position - new Vector3(0, 0, 10), transform.position, ref velo, 0.2f);
    }

    private void Attack() //Attack; is triggered when player attacks
    {
        if (Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("joystick button 3") || Input.GetKeyDown("joystick button 1") || Input.GetKeyDown("x") || Input.GetKeyDown("y") || Input.GetKeyDown("b")) {
            transform.position = GridController.grids[xBox, yBox].transform.position;
            // This class sets xBox only to 1, so these are columns 0 and 2, the cells on either
            // side of the player.
            leftHit = GridController.grids[xBox - 1, yBox].transform.position; // hit FX spawns to the left when attacking
            rightHit = GridController.grids[xBox + 1, yBox].transform.position; // hit FX spawns to the right when attacking
        }
    }
    
    private void AbilityCheck() { // checks whether player is shield
        if(AbilityShield.isShieldUp == true && shieldOn == false) {
            shieldUp = Instantiate(shield, transform.position, Quaternion.identity);
            shieldOn = true;
        } else if(AbilityShield.isShieldUp == false) {
            shieldOn = false;
            // Runs every frame while the shield is down. The one-second delay keeps the shield for
            // a second, during which PlayerAnimation can set its isHit flag.
            Destroy(shieldUp, 1f);
        }
    }

    // Update is called once per frame
    void Update() {
        if (isPaused == true) { 
            return;
        } else {
            Movement();
            CamMovement();
            Attack();
            AbilityCheck();

            if (Input.GetKeyDown("f1")) { //slow-motion
                // F1 toggles between full speed and 0.7; any other timeScale value is left
                // unchanged.
                if (Time.timeScale == 1) {
                    Time.timeScale = 0.7f;
                } else if (Time.timeScale == 0.7f) {
                    Time.timeScale = 1;
                }
            }
        }

    }
}
