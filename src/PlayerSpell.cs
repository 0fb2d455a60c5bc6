/*
 * Charges a spell from collected souls and casts it on space or joystick button 0, then times out
 * its effects. SoulUp raises the static soulCount. Each unpaused frame, Update first runs
 * ReturnTime; then, with more than one soul, it shows the matching charge sprite and, on the cast
 * key, runs Spell and resets the count to zero. Two or three souls freeze the player's row, four
 * or five the other two rows, six or seven all rows, and eight or more spawn explosions. A freeze
 * widens the row colliders named top, middle and bottom and shows tinted clock effects until
 * ReturnTime narrows them again after maxTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/* spells for the player; charged by collected souls */
public class PlayerSpell : MonoBehaviour
{
    public static int soulCount;
    int[] spellArray;
    public Sprite[] spriteArray;
    GameObject spellSprite;
    GameObject spellChamber;
    Animator spellAnim;
    GameObject gammgr;
    GameManager gm;
    GameObject top;
    GameObject middle;
    GameObject bottom;
    BoxCollider2D topBox;
    BoxCollider2D midBox;
    BoxCollider2D botBox;
    Vector3 newSize;
    bool spellActivated;
    float spellTime;
    float maxTime;
    public GameObject explode;
    public GameObject explode1;
    public static bool soulIncrease;
    public static bool isExplode;
    GameObject spellObj;
    Text spellTxt;
    Animator spellTxtAnim;
    bool resetSpell;
    GameObject spellFXObj;
    Image spellFX;
    Animator spellFXAnim;
    GameObject clockFXTop;
    GameObject clockFXMid;
    GameObject clockFXBot;
    GameObject clockColorTop;
    GameObject clockColorMid;
    GameObject clockColorBot;
    SpriteRenderer clockRdrTop;
    SpriteRenderer clockRdrMid;
    SpriteRenderer clockRdrBot;
    float clockColorValue;
    float clockOpacity;
    // Use this for initialization
    private void Awake()
    {
        // Scene objects are found by name; each must exist or the GetComponent calls throw.
        clockFXTop = GameObject.Find("ClockFXTop");
        clockColorTop = GameObject.Find("ClockColorTop");
        clockRdrTop = clockColorTop.GetComponent<SpriteRenderer>();

        clockFXMid = GameObject.Find("ClockFXMid");
        clockColorMid = GameObject.Find("ClockColorMid");
        clockRdrMid = clockColorMid.GetComponent<SpriteRenderer>();

        clockFXBot = GameObject.Find("ClockFXBot");
        clockColorBot = GameObject.Find("ClockColorBot");
        clockRdrBot = clockColorBot.GetComponent<SpriteRenderer>();

        // The clock effects stay hidden until a freeze turns them on.
        clockFXTop.SetActive(false);
        clockFXMid.SetActive(false);
        clockFXBot.SetActive(false);

        // clockColorValue is the tint channel strength and clockOpacity its alpha; freezes tint
        // one row green, two rows yellow and all rows red.
        clockColorValue = 0.5f;
        clockOpacity = 0.2f;

    }

    void Start()
    {
        spellSprite = GameObject.Find("Spell");
        spellChamber = GameObject.Find("SpellChamber");
        spellAnim = spellChamber.GetComponent<Animator>();
        gammgr = GameObject.Find("GameManager");
        gm = gammgr.GetComponent<GameManager>();
        top = GameObject.Find("top");
        middle = GameObject.Find("middle");
        bottom = GameObject.Find("bottom");
        topBox = top.GetComponent<BoxCollider2D>();
        midBox = middle.GetComponent<BoxCollider2D>();
        botBox = bottom.GetComponent<BoxCollider2D>();
        // soulCount is static and outlives the scene, so each new instance starts from zero.
        soulCount = 0;
        spellTime = 0;
        maxTime = 5;
        spellActivated = false;
        // Idle row colliders are 0.1 wide. A freeze widens the affected ones to 12 and ReturnTime
        // narrows them again, leaving y at 8.
        newSize = new Vector2(0.1f, 8);
        topBox.size = newSize;
        midBox.size = newSize;
        botBox.size = newSize;
        spellObj = GameObject.Find("spellTxt");
        spellTxt = spellObj.GetComponent<Text>();
        spellTxtAnim = spellObj.GetComponent<Animator>();
        spellTxt.text = string.Empty;
        spellFXObj = GameObject.Find("spellFX");
        spellFX = spellFXObj.GetComponent<Image>();
        spellFXAnim = spellFXObj.GetComponent<Animator>();
    }
    //adds a soul to the spell charge
    public static void SoulUp()
    {
        // There is no upper bound: every count of 8 or more lands in the explosion tier.
        soulCount += 1;
    }

    //each of the spells n levels
    private void SpellSprite()
    {
        // Souls come in tiers of two; for example, 5 souls shows spriteArray[2] and sets up to 2,
        // so spriteArray needs at least five sprites.
        switch (soulCount)
        {
            case 0:
            case 1:
                spellSprite.GetComponent<Image>().sprite = spriteArray[0];
                break;
            case 2:
            case 3:
                spellSprite.GetComponent<Image>().sprite = spriteArray[1];
                spellAnim.SetInteger("up", 1);
                break;
            case 4:
            case 5:
                spellSprite.GetComponent<Image>().sprite = spriteArray[2];
                spellAnim.SetInteger("up", 2);
                break;
            case 6:
            case 7:
                spellSprite.GetComponent<Image>().sprite = spriteArray[3];
                spellAnim.SetInteger("up", 3);
                break;
            default:
                spellSprite.GetComponent<Image>().sprite = spriteArray[4];
                spellAnim.SetInteger("up", 4);
                break;
        }
    }
    //current user spells
    private void Spell()
    {
        // Update calls this only with soulCount above 1, so the first case does not run from
        // there.
        switch (soulCount)
        {
            case 0:
            case 1:
                spellTxt.text = string.Empty;
                spellTxtAnim.SetInteger("whichSpell", 0);
                spellFXAnim.SetInteger("whichSpell", 0);
                break;
            case 2:
            case 3:
                StopWestEast();
                spellTxt.text = "HORIZONTAL FREEZE";
                spellTxtAnim.SetInteger("whichSpell", 1);
                spellFXAnim.SetInteger("whichSpell", 1);
                break;
            case 4:
            case 5:
                StopNorthSouth();
                spellTxt.text = "VERTICAL FREEZE";
                spellTxtAnim.SetInteger("whichSpell", 2);
                spellFXAnim.SetInteger("whichSpell", 2);
                break;
            case 6:
            case 7:
                StopAllPlanes();
                spellTxt.text = "CARDINAL FREEZE";
                spellTxtAnim.SetInteger("whichSpell", 3);
                spellFXAnim.SetInteger("whichSpell", 3);
                break;
            default:
                Explosion();
                spellTxt.text = "EXPLOSION";
                spellTxtAnim.SetInteger("whichSpell", 4);
                spellFXAnim.SetInteger("whichSpell", 4);
                break;
        }
    }

    //spellset that used to make all attacks halt on a line
    private void StopWestEast()
    {
        // newSize is a struct field, so this width is copied into each collider assigned below.
        // The freeze lands on the row the player stands in; for example, yBox 2 widens the bottom
        // collider.
        newSize.x = 12;
        // spellActivated starts the ReturnTime countdown that undoes the freeze.
        spellActivated = true;
        GroundAttack.ouch = false;
        // A yBox outside 0 to 2 falls to the default case, which widens nothing but still starts
        // the countdown.
        switch (gm.player.yBox)
        {
            case 0:
                topBox.size = newSize;
                clockRdrTop.color = new Color(0f, clockColorValue, 0f, clockOpacity);
                clockFXTop.SetActive(true);
                break;
            case 1:
                midBox.size = newSize;
                clockRdrMid.color = new Color(0f, clockColorValue, 0f, clockOpacity);
                clockFXMid.SetActive(true);
                break;
            case 2:
                botBox.size = newSize;
                clockRdrBot.color = new Color(0f, clockColorValue, 0f, clockOpacity);
                clockFXBot.SetActive(true);
                break;
            default:
                break;
        }
    }

    private void StopNorthSouth()
    {
        newSize.x = 12;
        spellActivated = true;
        GroundAttack.ouch = false;
        // Freezes the two rows the player is not in; with yBox 1 that is top and bottom.
        switch (gm.player.yBox)
        {
            case 0:
                midBox.size = newSize;
                botBox.size = newSize;
                clockRdrMid.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXMid.SetActive(true);
                clockRdrBot.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXBot.SetActive(true);
                break;
            case 1:
                topBox.size = newSize;
                botBox.size = newSize;
                clockRdrTop.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXTop.SetActive(true);
                clockRdrBot.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXBot.SetActive(true);
                break;
            case 2:
                topBox.size = newSize;
                midBox.size = newSize;
                clockRdrTop.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXTop.SetActive(true);
                clockRdrMid.color = new Color(clockColorValue, clockColorValue, 0f, clockOpacity);
                clockFXMid.SetActive(true);
                break;
            default:
                break;
        }
    }

    // spell that freezes all the planes once
    private void StopAllPlanes()
    {
        // Unlike the row spells, this ignores the player's position.
        newSize.x = 12;
        spellActivated = true;
        GroundAttack.ouch = false;
        topBox.size = newSize;
        midBox.size = newSize;
        botBox.size = newSize;
        clockRdrTop.color = new Color(clockColorValue, 0f, 0f, clockOpacity);
        clockFXTop.SetActive(true);
        clockRdrMid.color = new Color(clockColorValue, 0f, 0f, clockOpacity);
        clockFXMid.SetActive(true);
        clockRdrBot.color = new Color(clockColorValue, 0f, 0f, clockOpacity);
        clockFXBot.SetActive(true);
    }

    //last spell; spawns the explosions
    private void Explosion()
    {
        // Both explosion prefabs spawn at this object's position, and resetSpell makes ReturnTime
        // clear the spell text a second later.
        Instantiate(explode, transform.position, Quaternion.identity);
        Instantiate(explode1, transform.position, Quaternion.identity);
        // Nothing in this class clears isExplode; resetSpell clears only the text, animation and timer.
        isExplode = true;
        resetSpell = true;
    }

    //turn the spell visual off
    private void ReturnTime()
    {
        if (spellActivated == true)
        {
            // spellTime serves both timers below. While a freeze and an explosion reset are both
            // pending, it gains deltaTime in each block and so runs twice as fast.
            spellTime += Time.deltaTime;
            // The spell name shows for the first second; the freeze itself lasts until spellTime
            // reaches maxTime, which Start sets to 5 seconds.
            if (spellTime >= 1)
            {
                spellTxt.text = string.Empty;
            }
            if (spellTime >= maxTime)
            {
                // Back to the idle width of 0.1 set in Start.
                newSize.x = 0.1f;
                topBox.size = newSize;
                midBox.size = newSize;
                botBox.size = newSize;
                clockFXTop.SetActive(false);
                clockFXMid.SetActive(false);
                clockFXBot.SetActive(false);
                spellTime = 0f;
                spellActivated = false;

            }
            // ReturnTime runs before the cast in Update, so recasting with space mid-freeze
            // restarts the full 5-second window; joystick button 0 does not reset it here.
            if (Input.GetKeyDown("space") && soulCount > 1)
            {
                spellTime = 0;
            }
            // These are zeroed every frame while a freeze runs, so the whichSpell value Spell sets
            // reaches the animators for a single frame.
            spellTxtAnim.SetInteger("whichSpell", 0);
            spellFXAnim.SetInteger("whichSpell", 0);

        }

        if (resetSpell == true)
        {
            // After an explosion, the text and whichSpell 4 stay for one second, unless a running
            // freeze zeroes the animators sooner.
            spellTime += Time.deltaTime;
            if (spellTime >= 1)
            {
                spellTxt.text = string.Empty;
                spellTxtAnim.SetInteger("whichSpell", 0);
                spellFXAnim.SetInteger("whichSpell", 0);
                spellTime = 0f;
                resetSpell = false;
            }
        }

    }
    // Update is called once per frame
    void Update()
    {
        // Nothing is cast while the game is paused: space and joystick button 0 then work the pause
        // menu.
        if (PlayerController.isPaused)
        {
            return;
        }
        ReturnTime();
        // One soul is not enough to cast; from two souls on, the charge sprite refreshes every
        // frame.
        if (soulCount > 1)
        {
            SpellSprite();
            if (Input.GetKeyDown("space") || Input.GetKeyDown("joystick button 0"))
            {
                Spell();
                spellAnim.SetInteger("up", 0);
                // Casting spends every soul, so any count above 7 buys the same explosion as 8.
                soulCount = 0;
            }
        }
    }
}
