/*
 * Flying enemy using the same approach as the ground walker but in one of four lanes: sky or
 * underground, left or right. Lane triggers pick one of crystals 3 to 6 as the target; the enemy
 * moves toward it while unpaused and, at x = ±2.5, is snapped to y = 12.5 for sky or -12.5 for
 * underground and sets isAttack each frame for its attack countdown. Middle-marker triggers count
 * only when the enemy is at its own level.
 */
using UnityEngine;

public class FlyingEnemy : Character {
    //ability controller
    public Ability[] abilities;
    public Ability addedAbility;

    public Character f_enemies;
    public Character g_enemies;
    public GameManager game_manager;

    float speed;
    float move;
    SpriteRenderer sp;
    bool moveNow = false;
    bool leftOrRight = false;
    bool skyOrUG = false;
    Animator animator;

    public bool isAttack = false;

	AttackButtons atkbut;

	void Awake() {
		moveNow = false;
        isAttack = false;
	}

    void Start()
    {
        HP = 10;
        // speed is drawn once per enemy from 0.4 to 0.7 units per second; Movement recomputes the
        // per-frame step from it.
        speed = Random.Range(0.4f, 0.7f);
        move = speed * Time.deltaTime;
        sp = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();

		//get AB from EnemyU
		atkbut = GetComponent<AttackButtons>();
    }

    private void Update()
    {
        Movement();
    }

    private void Movement() {
        if (PlayerController.isPaused == false && moveNow == true) {
            move = speed * Time.deltaTime;
            // This enemy's isAttack is cleared each frame before the lane checks.
            isAttack = false;

            // All four crystal positions are read from GameManager.instance on every moving frame,
            // so they must exist while any flyer is moving.
            Vector3 skyLeftPos = GameManager.instance.crystal3.transform.position;
            Vector3 skyRightPos = GameManager.instance.crystal4.transform.position;
            Vector3 ugLeftPos = GameManager.instance.crystal5.transform.position;
            Vector3 ugRightPos = GameManager.instance.crystal6.transform.position;
            // skyOrUG false means sky and true means underground; leftOrRight false means the
            // enemy comes from lower x toward the left crystal.
            if (leftOrRight == false)
            {
                sp.flipX = true;
                if (skyOrUG == false)
                {
                    Vector3 direction = skyLeftPos - transform.position;
                    transform.Translate(direction.normalized * move);
                    // Example: a sky flyer from the left reaching x = -2.4 is placed at (-2.5,
                    // 12.5, 0), its animation switches to reachCrystal and isAttack is set.
                    if (transform.position.x >= -2.5)
                    {
                        transform.position = new Vector3(-2.5f, 12.5f, 0);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                    else
                    {
                        isAttack = false;
                    }
                }
                if (skyOrUG == true)
                {
                    Vector3 direction3 = ugLeftPos - transform.position;
                    transform.Translate(direction3.normalized * move);
                    if (transform.position.x >= -2.5)
                    {
                        transform.position = new Vector3(-2.5f, -12.5f, 0);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                    else
                    {
                        isAttack = false;
                    }
                }
            }
            // The right-side branches mirror the left, stopping once x is at most 2.5, and leave
            // flipX as it is.
            if (leftOrRight == true)
            {
                if (skyOrUG == false)
                {
                    Vector3 direction2 = skyRightPos - transform.position;
                    transform.Translate(direction2.normalized * move);
                    if (transform.position.x <= 2.5)
                    {
                        transform.position = new Vector3(2.5f, 12.5f, 0);
                        animator.SetBool("reachCrystal", true);
                        isAttack = true;
                    }
                    else
                    {
                        isAttack = false;
                    }
                }
                if (skyOrUG == true)
                {
                    Vector3 direction4 = ugRightPos - transform.position;
                    transform.Translate(direction4.normalized * move);
                    if (transform.position.x <= 2.5)
                    {
                        transform.position = new Vector3(2.5f, -12.5f, 0);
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
    }

    /// <summary>
    /// Each lane trigger sets both direction flags together, so a later lane trigger replaces the
    /// earlier lane entirely.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.name == "sky_Left")
        { 
            moveNow = true;
            leftOrRight = false;
            skyOrUG = false;
        }
        else if (col.name == "sky_Right")
        {
            moveNow = true;
            leftOrRight = true;
            skyOrUG = false;
        }
        else if (col.name == "ug_Left")
        {
            moveNow = true;
            leftOrRight = false;
            skyOrUG = true;
        }
        else if (col.name == "ug_Right")
        {
            moveNow = true;
            leftOrRight = true;
            skyOrUG = true;
        }
        else if ((col.name == "top" && transform.position.y >= 12f) || (col.name == "bottom" && transform.position.y <= -12f))
        {
            // The y limits make sky flyers react only to top and underground ones only to bottom;
            // the enemy halts, freezes its animator and steps 0.2 units back toward its side.
            moveNow = false;
            isAttack = false;
            animator.enabled = false;
            if (leftOrRight == false)
            {
                transform.position -= new Vector3(0.2f, 0, 0);
            }
            if (leftOrRight == true)
            {
                transform.position += new Vector3(0.2f, 0, 0);
            }
        }
        else if (col.name == "explo(Clone)")
        {
            // Index math: 2 - 2 = 0 and 2 - 1 = 1, so the first two buttons of its AttackButtons
            // are set pressed.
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
        // Leaving the same middle marker, under the same y test, restarts movement and animation.
        if ((col.name == "top" && transform.position.y >= 12f) || (col.name == "bottom" && transform.position.y <= -12f))
        {
            moveNow = true;
            animator.enabled = true;
        }
    }
}
