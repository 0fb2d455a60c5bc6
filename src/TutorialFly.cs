/*
 * Moves a sky or underground tutorial enemy toward one of four crystals. Entering a trigger named
 * sky_Left, sky_Right, ug_Left or ug_Right picks its side and plane. Movement then walks it toward
 * crystal3 to crystal6 on each unpaused frame. At the crystal it pins the enemy at x = -2.5 or 2.5
 * and height 12.5 or -12.5, starts the reachCrystal animation and raises the shared static
 * isAttack flag. Top and bottom triggers halt it at the plane edge, and an explo(Clone) trigger
 * presses two buttons on a sibling AttackButtons.
 */
using UnityEngine;

public class TutorialFly : Character
{
    public Ability[] abilities;
    public Ability addedAbility;

    public Character f_enemies;
    public Character g_enemies;
    public GameManager game_manager;

    private float speed;      //movement speed
    private float move;      //actualy movement speed
    private SpriteRenderer sp;

    private bool moveNow;
    private bool leftOrRight;
    /// <summary>
    /// false selects the sky plane (crystal3 and crystal4, y = 12.5); true selects the underground
    /// plane (crystal5 and crystal6, y = -12.5).
    /// </summary>
    private bool skyOrUG;
    private Animator animator;
    public static bool isAttack;

    AttackButtons atkbut;

    void Awake()
    {
        moveNow = false;
        isAttack = false;
    }

    // Use this for initialization
    void Start()
    {
        // Every flying enemy starts with 10 HP, set on the inherited Character field.
        HP = 10;

        speed = UnityEngine.Random.Range(.4f, .7f);
        move = speed * Time.deltaTime;
        sp = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        atkbut = GetComponent<AttackButtons>();
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
    }

    void Movement()
    {
        if (!PlayerController.isPaused && moveNow)
        {
            // move is recomputed each frame so the step follows Time.deltaTime: at speed 0.5 and
            // 50 fps, that is 0.01 units toward the chosen crystal.
            move = speed * Time.deltaTime;
            isAttack = false;
            Vector3 skyLeftPos = GameManager.instance.crystal3.transform.position;
            Vector3 skyRightPos = GameManager.instance.crystal4.transform.position;
            Vector3 ugLeftPos = GameManager.instance.crystal5.transform.position;
            Vector3 ugRightPos = GameManager.instance.crystal6.transform.position;
            // Both sides move at full speed here, and only left-side enemies flip their sprite.
            if (!leftOrRight)
            {
                sp.flipX = true;
                if (!skyOrUG)
                {
                    Vector3 target = skyLeftPos - transform.position;
                    transform.Translate((target.normalized * move));
                    // Left-side enemies come from negative x; once x passes -2.5 they are pinned
                    // to the crystal position for their plane, which also sets z to 0.
                    if (transform.position.x >= -2.5f)
                    {
                        transform.position = new Vector3(-2.5f, 12.5f, 0f);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                }
                if (skyOrUG)
                {
                    Vector3 target = ugLeftPos - transform.position;
                    transform.Translate((target.normalized * move));
                    if (transform.position.x >= -2.5f)
                    {
                        transform.position = new Vector3(-2.5f, -12.5f, 0f);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                }
            }
            if (leftOrRight)
            {
                if (!skyOrUG)
                {
                    Vector3 target = skyRightPos - transform.position;
                    transform.Translate((target.normalized * move));
                    // Right-side enemies come from positive x and stop at x = 2.5.
                    if (transform.position.x <= 2.5f)
                    {
                        transform.position = new Vector3(2.5f, 12.5f, 0f);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                }
                if (skyOrUG)
                {
                    Vector3 target = ugRightPos - transform.position;
                    transform.Translate((target.normalized * move));
                    if (transform.position.x <= 2.5f)
                    {
                        transform.position = new Vector3(2.5f, -12.5f, 0f);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                }
            }

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "sky_Left")
        {
            moveNow = true;
            leftOrRight = false;
            skyOrUG = false;
        }

        if (col.name == "sky_Right")
        {
            moveNow = true;
            leftOrRight = true;
            skyOrUG = false;
        }

        if (col.name == "ug_Left")
        {
            moveNow = true;
            leftOrRight = false;
            skyOrUG = true;
        }

        if (col.name == "ug_Right")
        {
            moveNow = true;
            leftOrRight = true;
            skyOrUG = true;
        }
        else if (col.name == "top" && transform.position.y >= 12f || col.name == "bottom" && transform.position.y <= -12f)
        {
            moveNow = false;
            animator.enabled = false;
            if (!leftOrRight)
            {

                // Nudges the enemy 0.2 units back toward its own side.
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
            // These index expressions resolve to btn[0] and btn[1].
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
        // Uses the same height test as on entry, so leaving a top or bottom trigger away from that
        // plane does not restart movement.
        if (col.name == "top" && transform.position.y >= 12f || col.name == "bottom" && transform.position.y <= -12f)
        {
            moveNow = true;
            animator.enabled = true;
        }
    }
}
