/*
 * Gives each enemy a random sequence of one to three button prompts and kills the enemy when the
 * player answers them all. In Start, SpawnButtons picks the sequence length by level and records
 * each prompt in btn and its expected input in btnsTypeArray. Update reads input only while a
 * collider named hitCheck overlaps the enemy, advancing checkDamagedNumber on each correct press
 * and resetting it on a wrong one. Once every prompt is answered, Update writes a kill description
 * to GameManager.isType, chosen by object name, facing, plane type and level, then raises shared
 * static flags and destroys the enemy and its prompts. The static fields are shared by all
 * instances, and each new enemy's Awake resets most of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackButtons : MonoBehaviour
{
    [Tooltip("Buttons in the game to be presed. Adjust if u need more buttons")]
    public GameObject[] btns;
    public GameManager game_manager;
    [Tooltip("Combo built up when attacking, dont adjust")]
    public bool checkPressed;
    /// <summary>
    /// Number of prompts this enemy shows, set once by level in SpawnButtons; when
    /// checkDamagedNumber reaches it, the kill block in Update runs.
    /// </summary>
    int btnLength;
    /// <summary>
    /// Static, so one count is shared across every enemy: it grows by one per correct press and
    /// drops to 0 on any wrong press; Awake does not reset it.
    /// </summary>
    public static int comboNumber = 0;
    private int btnOptions;
    /// <summary>
    /// Expected input per prompt slot, overwritten in SpawnButtons with one of three joystick
    /// button names; Update compares against these exact strings, so the names in both places must
    /// match.
    /// </summary>
    string[] btnsTypeArray = new string[3] { "z", "x", "c", };
    [HideInInspector]
    public GameObject[] btn = new GameObject[3];
    [HideInInspector]
    public int checkDamagedNumber;
    /// <summary>
    /// Static flags shared by all enemies: combo is true after a correct press and false after a
    /// wrong one; destroyed is raised on a kill for other systems to read.
    /// </summary>
    public static bool combo, destroyed;

    public AudioSource source;
    public AudioClip hitFX, wrongFX, deathFX;
    [Tooltip("Minimum volume")]
    public float minVol = 0.5f;
    [Tooltip("Maximum volume")]
    public float maxVol = 1f;
    /// <summary>
    /// Volume for every sound this enemy plays, rolled once in Start between minVol and maxVol.
    /// </summary>
    float vol;
    [Tooltip("Button FX")]
    public GameObject redBurst;
    [Tooltip("Button FX")]
    public GameObject yellowBurst;
    [Tooltip("Button FX")]
    public GameObject blueBurst;
    [Tooltip("Soul animation")]
    public GameObject soul;
    private Animator animator;
    /// <summary>
    /// isdead blocks further input after the kill; checkHit is true only while a collider named
    /// hitCheck overlaps this enemy.
    /// </summary>
    private bool isdead, checkHit;
    /// <summary>
    /// Static, so a true loseCheck stops input on every enemy at once; buttonCheck is read only by
    /// ButtonFade.
    /// </summary>
    public static bool loseCheck, buttonCheck;

    private void Awake()
    {
        // Awake runs for each enemy, so spawning any enemy clears these shared static flags for
        // all of them.
        checkHit = false;
        combo = false;
        destroyed = false;
        checkPressed = false;
        isdead = false;
        loseCheck = false;
        buttonCheck = false;
    }
    void Start()
    {
        // Prompts are built first; SpawnButtons reads GameManager.instance, so that instance must
        // exist before any enemy starts.
        SpawnButtons();
        // The AudioSource is taken from this object, replacing any value assigned in the
        // Inspector.
        source = GetComponent<AudioSource>();
        vol = Random.Range(minVol, maxVol);
        // Used only in the kill block, and never for the boss object.
        animator = GetComponent<Animator>();
    }
    void ButtonFade()
    {
        int fadeCount = 0;
        if (buttonCheck)
        {
            fadeCount++;
        }
        else
        {
            switch (fadeCount)
            {
                case 1:
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);
                    break;
                default:
                    break;
            }
            fadeCount = 0;
        }
    }
    void Update()
    {
        // Input counts only while the hitCheck overlap holds, the sequence is unfinished, this
        // enemy has not died and no loss is flagged.
        if (checkHit == true && btnLength != checkDamagedNumber && isdead != true && loseCheck != true)
        {
            if (PlayerSpell.isExplode == true) //if explosion ults used, then auto hit 2 targets
            {
                // The explosion marks the first two prompts as answered by setting the index to 2.
                // With a one-prompt sequence only btn[0] is lit, and 2 already meets btnLength 1,
                // so the kill runs later in this same frame.
                checkDamagedNumber = 2;
                btn[checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", true);
                if (btnLength > 1)
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", true);
                }
                // Clearing the shared flag means only the first in-range enemy whose Update sees
                // it gets the free presses.
                PlayerSpell.isExplode = false;
            }
            // && binds tighter than ||, so this reads (joystick button 1 pressed and expected) or
            // (B pressed and expected); the key and the button count as one input. A hit lights
            // the prompt, spawns the red burst at it, advances the index and plays the hit sound.
            if (Input.GetKeyDown("joystick button 1") && btnsTypeArray[checkDamagedNumber] == "joystick button 1" || Input.GetKeyDown("b") && btnsTypeArray[checkDamagedNumber] == "joystick button 1")
            {
                btn[checkDamagedNumber].GetComponent<Animator>().SetBool("isPressed", true);
                Instantiate(redBurst, btn[checkDamagedNumber].transform.position, Quaternion.identity);
                checkDamagedNumber++;
                comboNumber++;
                combo = true;
                source.PlayOneShot(hitFX, vol);
            }
            else if (Input.GetKeyDown("joystick button 1") && btnsTypeArray[checkDamagedNumber] != "joystick button 1" || Input.GetKeyDown("b") && btnsTypeArray[checkDamagedNumber] != "joystick button 1")
            {
                if (checkDamagedNumber == 0) //if failed, then return to 0
                {
                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 1) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 2) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);
                    btn[checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
            }
            // Same pattern for joystick button 2 or X, with the blue burst. A hit in the block
            // above may already have moved the index this frame, so this test uses the updated
            // expected input.
            if (Input.GetKeyDown("joystick button 2") && btnsTypeArray[checkDamagedNumber] == "joystick button 2" || Input.GetKeyDown("x") && btnsTypeArray[checkDamagedNumber] == "joystick button 2")
            {
                btn[checkDamagedNumber].GetComponent<Animator>().SetBool("isPressed", true);
                Instantiate(blueBurst, btn[checkDamagedNumber].transform.position, Quaternion.identity);
                checkDamagedNumber++;
                comboNumber++;
                combo = true;
                source.PlayOneShot(hitFX, vol);
            }
            else if (Input.GetKeyDown("joystick button 2") && btnsTypeArray[checkDamagedNumber] != "joystick button 2" || Input.GetKeyDown("x") && btnsTypeArray[checkDamagedNumber] != "joystick button 2")
            {
                if (checkDamagedNumber == 0) //if failed, then return to 0
                {
                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 1) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 2) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);
                    btn[checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
            }
            // Same pattern for joystick button 3 or Y, with the yellow burst.
            if (Input.GetKeyDown("joystick button 3") && btnsTypeArray[checkDamagedNumber] == "joystick button 3" || Input.GetKeyDown("y") && btnsTypeArray[checkDamagedNumber] == "joystick button 3")
            {
                btn[checkDamagedNumber].GetComponent<Animator>().SetBool("isPressed", true);
                Instantiate(yellowBurst, btn[checkDamagedNumber].transform.position, Quaternion.identity);
                checkDamagedNumber++;
                comboNumber++;
                combo = true;
                source.PlayOneShot(hitFX, vol);
            }
            else if (Input.GetKeyDown("joystick button 3") && btnsTypeArray[checkDamagedNumber] != "joystick button 3" || (Input.GetKeyDown("y") && btnsTypeArray[checkDamagedNumber] != "joystick button 3"))
            {
                if (checkDamagedNumber == 0) //if failed, then return to 0
                {
                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 1) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
                else if (checkDamagedNumber == 2) //if failed, then return to 0, and disable shown texts
                {
                    btn[checkDamagedNumber - 1].GetComponent<Animator>().SetBool("isPressed", false);
                    btn[checkDamagedNumber - 2].GetComponent<Animator>().SetBool("isPressed", false);

                    checkDamagedNumber = 0;
                    combo = false;
                    comboNumber = 0;
                    source.PlayOneShot(wrongFX, vol);
                }
            }
        }
        // Runs in the frame the last prompt is answered, or when the explosion pushes the index
        // past the length. The first chain below covers the regular enemies on any level; the
        // level branches after it may then overwrite GameManager.isType.
        if (checkDamagedNumber >= btnLength)
        {
            source.PlayOneShot(deathFX, vol);
            // Each match needs exactly one of Character.faceLeft and faceRight to be true; if both
            // or neither are set, no branch matches and isType keeps its previous value. In these
            // regular cases the third component equals the planeType tested.
            if (this.gameObject.name == "Enemy(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 1)
            {
                GameManager.isType = new Vector3(GameManager.GROUND_SPIDER, 0, 1);
            }
            else if (this.gameObject.name == "Enemy(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 1)
            {
                GameManager.isType = new Vector3(GameManager.GROUND_SPIDER, 2, 1);
            }
            else if (this.gameObject.name == "f_enemies(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0)
            {
                GameManager.isType = new Vector3(GameManager.FLYING_EYEBALL, 0, 0);
            }
            else if (this.gameObject.name == "f_enemies(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0)
            {
                GameManager.isType = new Vector3(GameManager.FLYING_EYEBALL, 2, 0);
            }
            else if (this.gameObject.name == "worm(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 2)
            {
                GameManager.isType = new Vector3(GameManager.GROUND_CATERPILLAR, 0, 2);
            }
            else if (this.gameObject.name == "worm(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 2)
            {
                GameManager.isType = new Vector3(GameManager.GROUND_CATERPILLAR, 2, 2);
            }
            //========== tutorial levels
            if (GameManager.instance.currLevel == GameManager.Levels.Level2)
            {
                // Level2 also checks tutorialEnemy: value 1 or 2 needs a right facing, 4 a left
                // facing, and above 4 either; tutorialEnemy 3 matches nothing and leaves isType as
                // set before.
                if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && GameManager.tutorialEnemy == 1 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 3, 1);
                }
                else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && GameManager.tutorialEnemy == 2 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 4, 1);
                }
                else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft == true && Character.faceRight != true && GameManager.tutorialEnemy == 4 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 5, 1);
                }
                else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft == true && Character.faceRight != true && GameManager.tutorialEnemy > 4 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 6, 1);
                }
                else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && GameManager.tutorialEnemy > 4 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 7, 1);
                }
            }
            else if (GameManager.instance.currLevel == GameManager.Levels.Level3)
            {
                // Level3 uses separate ifs rather than else-if, so every matching test runs in
                // order and the last match wins. For example, a TutorialFly(Clone) kill facing
                // right on plane 0 with tutorialEnemy 13 first gets (TUTORIAL_FLY, 22, 0) from the
                // >= 13 test, then (TUTORIAL_FLY, 9, 0) from the == 13 test.
                if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 1 && GameManager.tutorialEnemy < 4)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 3, 1);
                }
                if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 1 && GameManager.tutorialEnemy < 4)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 4, 1);
                }
                if (this.gameObject.name == "TutorialE(Clone)" && GameManager.tutorialEnemy == 4 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 6, 0);
                }
                if (this.gameObject.name == "TutorialE(Clone)" && GameManager.tutorialEnemy >= 5 && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 22, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && GameManager.tutorialEnemy >= 5 && PlayerController.planeType == 0 && GameManager.tutorialEnemy < 7)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 6, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0 && GameManager.tutorialEnemy >= 7 && GameManager.tutorialEnemy < 9)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 7, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0 && GameManager.tutorialEnemy >= 9 && GameManager.tutorialEnemy < 10)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 8, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0 && GameManager.tutorialEnemy >= 10 && GameManager.tutorialEnemy < 14)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 7, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0 && GameManager.tutorialEnemy >= 10 && GameManager.tutorialEnemy < 13)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 6, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && PlayerController.planeType == 0 && GameManager.tutorialEnemy >= 13)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 22, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0 && GameManager.tutorialEnemy == 13)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 9, 0);
                }
                if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0 && GameManager.tutorialEnemy == 13)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 10, 0);
                }
                // Above 13 this chain runs last, so for a TutorialFly(Clone) or TutorialE(Clone)
                // with a clear facing it replaces the value set by the earlier >= 13 or >= 5
                // tests.
                if (GameManager.tutorialEnemy > 13)
                {
                    if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0)
                    {
                        GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 6, 0);
                    }
                    else if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0)
                    {
                        GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 7, 0);
                    }
                    else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 1)
                    {
                        GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 6, 1);
                    }
                    else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 1)
                    {
                        GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 7, 1);
                    }
                }
            }
            else if (GameManager.instance.currLevel == GameManager.Levels.Level4)
            {
                // Level4 maps each of the three tutorial enemy names on its own plane and ignores
                // tutorialEnemy.
                if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 99, 1);
                }
                else if (this.gameObject.name == "TutorialE(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 1)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_DUMMY, 98, 1);
                }
                else if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 97, 0);
                }
                else if (this.gameObject.name == "TutorialFly(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_FLY, 96, 0);
                }
                else if (this.gameObject.name == "TutorialUG(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 2)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_UG, 95, 2);
                }
                else if (this.gameObject.name == "TutorialUG(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 2)
                {
                    GameManager.isType = new Vector3(GameManager.TUTORIAL_UG, 94, 2);
                }
            }
            else if (GameManager.instance.currLevel == GameManager.Levels.Level5)
            {
                if (BossManager.instance.stage % 2 == 1) // for normal enemies
                {
                    if (this.gameObject.name == "Enemy(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 1)
                    {
                        GameManager.isType = new Vector3(GameManager.GROUND_SPIDER, 0, 1);
                    }
                    else if (this.gameObject.name == "Enemy(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 1)
                    {
                        GameManager.isType = new Vector3(GameManager.GROUND_SPIDER, 2, 1);
                    }
                    else if (this.gameObject.name == "f_enemies(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 0)
                    {
                        GameManager.isType = new Vector3(GameManager.FLYING_EYEBALL, 0, 0);
                    }
                    else if (this.gameObject.name == "f_enemies(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 0)
                    {
                        GameManager.isType = new Vector3(GameManager.FLYING_EYEBALL, 2, 0);
                    }
                    else if (this.gameObject.name == "worm(Clone)" && Character.faceLeft == true && Character.faceRight != true && PlayerController.planeType == 2)
                    {
                        GameManager.isType = new Vector3(GameManager.GROUND_CATERPILLAR, 0, 2);
                    }
                    else if (this.gameObject.name == "worm(Clone)" && Character.faceLeft != true && Character.faceRight == true && PlayerController.planeType == 2)
                    {
                        GameManager.isType = new Vector3(GameManager.GROUND_CATERPILLAR, 2, 2);
                    }
                }
                if (BossManager.instance.stage % 2 == 0 && this.gameObject.name == "BossAura(Clone)") // for boss
                {
                    GameManager.isType = new Vector3(99, 99, 99);
                    BossManager.instance.SpawnEgg();
                }
            }
            // Shared static flags tell other systems that a kill happened, including soul gain; a
            // ground enemy's own attack is stopped.
            destroyed = true;
            PlayerSpell.soulIncrease = true;
            Enemy enemy = GetComponent<Enemy>();
            if (enemy != null)
            {
                enemy.isAttack = false;
            }
            // BossAura(Clone) never has reachCrystal or isDead set; every other enemy's Animator
            // gets both.
            if (this.gameObject.name != "BossAura(Clone)")
            {
                animator.SetBool("reachCrystal", false);
            }
            // Set here so the input block stays off for the second the object still lives after
            // the delayed Destroy.
            isdead = true;
            if (this.gameObject.name != "BossAura(Clone)")
            {
                animator.SetBool("isDead", true);
            }
            // Tutorial levels 2 and 3 spawn no soul; SpawnSoul also does nothing when no soul
            // prefab is assigned.
            if (GameManager.instance.currLevel != GameManager.Levels.Level2 && GameManager.instance.currLevel != GameManager.Levels.Level3)
            {
                SpawnSoul();
            }
            GameManager.checkToSpawn = true;
            ScreenShake.checkDone = false;
            GameManager.enemiesLeft--;
            // Resetting to 0 keeps the >= btnLength test false during the one-second delay, so the
            // kill block, its death sound and the enemiesLeft decrement run once per enemy.
            checkDamagedNumber = 0;
            // The enemy lingers for one second while its prompts are removed at once.
            Destroy(gameObject, 1);
            Destroy(btn[0]);
            Destroy(btn[1]);
            Destroy(btn[2]);
        }
    }
    /// <summary>
    /// Spawns the soul effect at the enemy's position.
    /// </summary>
    void SpawnSoul()
    {
        if (soul != null)
        {
            Instantiate(soul, transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Sets the sequence length by level (3 for Level1, Level4 and Level5; 1 for Level2; 2 for
    /// Level3), then fills btn and btnsTypeArray in step.
    /// </summary>
    void SpawnButtons()
    {
        if (GameManager.instance.currLevel == GameManager.Levels.Level1 || GameManager.instance.currLevel == GameManager.Levels.Level4 || GameManager.instance.currLevel == GameManager.Levels.Level5)
        {
            btnLength = 3;
        }
        if (GameManager.instance.currLevel == GameManager.Levels.Level2)
        {
            btnLength = 1;
        }
        if (GameManager.instance.currLevel == GameManager.Levels.Level3)
        {
            btnLength = 2;
        }

        for (int i = 0; i < btnLength; i++)
        {
            // Random.Range with int bounds excludes the maximum, so the choice is 0, 1 or 2; it
            // picks both the prefab and, below, the expected input.
            btnOptions = Random.Range(0, 3);
            // Prompts stack downward one unit per slot from a top that depends on the level:
            // Level1, Level3 and ordinary Level5 enemies start 2.5 above the enemy (2.5, 1.5,
            // 0.5), Level4 and the Level5 boss start at 3.5, and Level2's single prompt sits at
            // 1.5.
            if (GameManager.instance.currLevel == GameManager.Levels.Level1)
            {
                btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 2.5f - i, 0), Quaternion.identity);
            }
            if (GameManager.instance.currLevel == GameManager.Levels.Level5)
            {
                if (this.gameObject.name == "BossAura(Clone)")
                {
                    btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 3.5f - i, 0), Quaternion.identity);
                }
                else
                {
                    btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 2.5f - i, 0), Quaternion.identity);
                }
            }
            if (GameManager.instance.currLevel == GameManager.Levels.Level4)
            {
                    btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 3.5f - i, 0), Quaternion.identity);
            }
            else if (GameManager.instance.currLevel == GameManager.Levels.Level2) //---------------- TUTORIAL
            {
                    btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 1.5f - i, 0), Quaternion.identity);
            }
            else if (GameManager.instance.currLevel == GameManager.Levels.Level3)
            {
                    btn[i] = Instantiate(btns[btnOptions], transform.position + new Vector3(0, 2.5f - i, 0), Quaternion.identity);
            }
            // Parenting makes the prompt follow the enemy and be destroyed along with it.
            btn[i].transform.parent = gameObject.transform;
            // Prefab index and expected input are set together: 0 needs joystick button 1 or B, 1
            // needs button 2 or X, and 2 needs button 3 or Y.
            if (btnOptions == 0)
            {
                btnsTypeArray[i] = "joystick button 1";
            }
            else if (btnOptions == 1)
            {
                btnsTypeArray[i] = "joystick button 2";
            }
            else if (btnOptions == 2)
            {
                btnsTypeArray[i] = "joystick button 3";
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        // The collider's name must be exactly hitCheck for input to open.
        if (other.name == "hitCheck")
        {
            checkHit = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving the overlap stops input but keeps progress, since checkDamagedNumber is not
        // reset.
        if (other.name == "hitCheck")
        {
            checkHit = false;
        }
    }
}
