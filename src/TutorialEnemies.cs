/*
 * Moves a tutorial ground enemy toward a crystal. A trigger named ground_Left or ground_Right
 * starts it walking toward crystal1 or crystal2. Update pins it at x = -2.5 or 2.5, starts the
 * reachCrystal animation and raises the shared static isAttack flag. A middle trigger halts it,
 * and an explo(Clone) trigger presses two buttons on a sibling AttackButtons.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TutorialEnemies : Character
{
    const int ground_left = 0;
    const int ground_right = 1;

    public GameManager game_manager;
    public PlayerController pc;
    [Tooltip("move towards crystal")]
    private float speed;      //movement speed
    private float move;      //actualy movement speed
    private SpriteRenderer sp;
    public GameObject[] btns;
    public bool checkPressed;
    private int btnOptions;
    private int btnLength;
    private bool moveNow;
    private bool leftOrRight;
    private Animator animator;

    public static bool timeup = false;
    /// <summary>
    /// Static, so all instances share it: every enemy that is moving clears it each frame and sets
    /// it again only while pinned at its crystal.
    /// </summary>
    public static bool isAttack;

    AttackButtons atkbut;
    void Awake()
    {
        checkPressed = false;
        moveNow = false;
        isAttack = false;
    }
    // Use this for initialization
    void Start()
    {
        // Each enemy gets its own random speed between 0.4 and 0.7 units per second.
        speed = UnityEngine.Random.Range(.4f, .7f);
        // Update takes the step anew each frame, so it follows the current frame's timing.
        move = speed * Time.deltaTime;
        sp = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        atkbut = GetComponent<AttackButtons>();

    }

    // Update is called once per frame
    void Update()
    {
        if (!PlayerController.isPaused && moveNow)
        {
            move = speed * Time.deltaTime;
            isAttack = false;
            Vector3 firstPos = GameManager.instance.crystal1.transform.position;
            Vector3 secondPos = GameManager.instance.crystal2.transform.position;
            if (!leftOrRight)
            {
                sp.flipX = true;
                Vector3 target = firstPos - transform.position;
                // Left-side enemies move at half speed: for speed 0.6 at 60 fps, move is 0.01, so
                // each frame covers 0.005 units.
                transform.Translate((target.normalized * move) / 2f);
                // Once x reaches -2.5 the enemy is pinned to (-2.5, 0, 0) so it never overshoots.
                // The test repeats every frame, which keeps isAttack true while the enemy stays
                // there.
                if (transform.position.x >= -2.5f)
                {
                    transform.position = new Vector3(-2.5f, 0f, 0f);
                    animator.SetBool("reachCrystal", true);
                    isAttack = true;
                }

            }
            if (leftOrRight)
            {
                Vector3 target = secondPos - transform.position;
                transform.Translate((target.normalized * move));
                if (transform.position.x <= 2.5f)
                {
                    transform.position = new Vector3(2.5f, 0f, 0f);
                    animator.SetBool("reachCrystal", true);
                    isAttack = true;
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

        // The else-if chain below hangs off this ground_Right test, so middle, explo(Clone) and
        // null are checked only when the collider is not ground_Right.
        if (col.name == "ground_Right")
        {
            moveNow = true;
            leftOrRight = true;
        }
        else if (col.name == "middle")
        {
            moveNow = false;
            animator.enabled = false;
            if (!leftOrRight)
            {

                // Backs 0.2 units away toward the side the enemy came from.
                transform.position -= new Vector3(0.2f, 0, 0);
                //stands for when it collides with left side (dnt move past this)
            }
            if (leftOrRight)
            {
                transform.position += new Vector3(0.2f, 0, 0);
                //stands for when it collides with right side (dnt move past this)
            }
        }
        else if (col.name == "explo(Clone)")
        {
            // With checkDamagedNumber set to 2, the two index expressions below resolve to btn[0]
            // and btn[1].
            atkbut.checkDamagedNumber = 2;
            atkbut.btn[atkbut.checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", true);
            atkbut.btn[atkbut.checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", true);
        }
        else if (col == null)
        {
            moveNow = true;
        }


    }

    void OnTriggerExit2D(Collider2D col)
    {
        // Leaving middle restarts movement and the animator that was frozen on entry.
        if (col.name == "middle")
        {
            moveNow = true;
            animator.enabled = true;
        }
    }
}
