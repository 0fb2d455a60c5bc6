/*
 * Ground enemy that walks toward the left or right ground crystal, stops at x = ±2.5 and then sets
 * isAttack every frame for its GroundAttack countdown. Trigger colliders choose the lane, pause it
 * at the middle marker and mark attack buttons pressed when an explosion reaches it. Movement runs
 * only while the game is unpaused and after a lane trigger, or leaving the middle, has set
 * moveNow.
 */
using UnityEngine;

public class Enemy : Character {

    public GameManager game_manager;
    
	//access the PlayerController
	public PlayerController pc;

	public int currHealth;

	[Tooltip("move towards crystal")]
	float speed;
    private const int ground_left = 0;
    private const int ground_right = 1;

    float move;

    //for spite flip
    SpriteRenderer sp;

    //for button attack
    public GameObject[] btns;
    
    //For Button checks
    public bool checkPressed; 

    //For button random number generator
    int btnOptions;
    int btnLength;

    bool moveNow = false;
    bool leftOrRight = false;

	Animator animator;


    /// <summary>
    /// Each enemy's own: its GroundAttack reads it.
    /// </summary>
    public bool isAttack = false;

	AttackButtons atkbut;

	// Use this for initialization
	void Start () {
        //set hp to 10 for base 
        HP = 10;
        CanMove = false;

        // speed is drawn once per enemy, from 0.4 to 0.7 units per second.
        speed = Random.Range(0.4f, 0.7f);
        // Update takes the step anew each frame, so it follows the current frame's timing.
        move = speed * Time.deltaTime;

        //flipping just like in player
        sp = GetComponent<SpriteRenderer> ();

		//get animator from EnemyU
		animator = GetComponent<Animator> ();

		//get AB from EnemyU
		atkbut = GetComponent<AttackButtons>();
	}

	void Awake() {
		checkPressed = false;
		moveNow = false;
        isAttack = false;
	}

	// Update is called once per frame
	void Update () {
        if (PlayerController.isPaused == false && moveNow == true) {
            // Example: speed 0.5 at 0.02 seconds per frame gives a 0.01-unit step toward the
            // target crystal.
            move = speed * Time.deltaTime;
            // isAttack drops on each moving frame and is raised again only on frames the enemy
            // sits at the crystal.
            isAttack = false;
            Vector3 firstPos = GameManager.instance.crystal1.transform.position;
            Vector3 secondPos = GameManager.instance.crystal2.transform.position;
            if (leftOrRight == false)
            {
                sp.flipX = true;
                Vector3 direction = firstPos - transform.position;
                transform.Translate(direction.normalized * move);
                // From the left lane the enemy comes from lower x; once it reaches -2.5 it is
                // snapped to (-2.5, 0, 0) so it never passes the crystal.
                if (transform.position.x >= -2.5)
                {
                    transform.position = new Vector3(-2.5f, 0, 0);
                    animator.SetBool("reachCrystal", true);
                    isAttack = true;
                }
                else
                {
                    isAttack = false;
                }
            }
            if (leftOrRight == true)
            {
                Vector3 direction2 = secondPos - transform.position;
                transform.Translate(direction2.normalized * move);
                // The right lane mirrors this, coming from higher x and snapping at 2.5; this
                // branch leaves flipX untouched.
                if (transform.position.x <= 2.5)
                {
                    transform.position = new Vector3(2.5f, 0, 0);
                    animator.SetBool("reachCrystal", true);
                    isAttack = true;
                }
                else
                {
                    isAttack = false;
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "ground_Left")
        {
            moveNow = true;
            leftOrRight = false;
        }
        else if (col.name == "ground_Right")
        {
            moveNow = true;
            leftOrRight = true;
		}

		else if (col.name == "middle") {
			// The middle marker halts the enemy, freezes its animation and nudges it 0.2 units
			// back toward its own side until it leaves the trigger.
			moveNow = false;
			isAttack = false;
			animator.enabled = false;
			if (leftOrRight == false) {
				transform.position -= new Vector3 (0.2f, 0, 0);
			} else if (leftOrRight == true) {
				transform.position += new Vector3 (0.2f, 0, 0);
			}
		}


        else if (col.name == "explo(Clone)")
        {
			// Setting checkDamagedNumber to 2 makes the two indexes 0 and 1, so the first two
			// buttons show as pressed.
			atkbut.checkDamagedNumber = 2;
            atkbut.btn[atkbut.checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", true);
            atkbut.btn[atkbut.checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", true);
		}
        //to move up from 0
        else if (col == null)
        {
            moveNow = true;
        }
    }
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.name == "middle")
        {
            moveNow = true;
            animator.enabled = true;
		}
    }

    public static bool timeup = false;
}
