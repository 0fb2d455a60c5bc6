using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-frame HUD: crystal HP warning, combo counter and timer, best combo, end results, soul count
/// and plane arrows.
/// </summary>
public class GUIController : MonoBehaviour {

    public GameManager g_mgr;                   //links to gamemanager

    public Image up, down;                      //pictures for the arrows
    public Text pHPText;                        //crystal text
    public Text plane;                          //plane text
    public Text eSpawn;                         //enemy spawn
    public Text combo;                          //combo text
    public Text highCombo;                      //highscore text
    public Image highHit;                       //whether highscore changes GUI
    public Text timeElapsed;                    //time elapsed after winning
    public Text souls;                          //souls text
    /// <summary>
    /// Starts high so the first frame always shows the red warning, then drops to the real HP.
    /// </summary>
    private int crystalBar = 9999;               //crystal reset
    /// <summary>
    /// Seconds that must pass before the results panel may appear.
    /// </summary>
    private float resultsDelay = 10f;           //delay before the results can show
    
    private float timeCombo;                    //time's before combo resets
    private int comboNum;                       //combo incrementor

    public int highScore;                       //highscore
    public float timeScore;                     //time elapsed

    private bool fontIncrease;                  //font Increase reset
    private bool crystalFont;                   //crystal health font reset
    [Tooltip("links to gameobject that moves the text")]
    public GameObject combogo;
    [Tooltip("time before the combo resets")]
    public const float timeReset = 3.5f;        //default value for font resets after 3.5 secs.
    public Image hitImg;

    // Use this for initialization
    void Awake()
    {
        if (souls != null)
        {
            souls.text = "0";
        }
    }
	void Start ()
    {
        if (souls != null)
        {
            souls.text = string.Empty + PlayerSpell.soulCount;
        }
    }

    void TextCheck()
    {
        // Souls are counted in every level but the Level2 and Level3 tutorials.
        if (GameManager.instance.currLevel != GameManager.Levels.Level2 && GameManager.instance.currLevel != GameManager.Levels.Level3)
        {
            if (PlayerSpell.soulIncrease == true)
            {
                PlayerSpell.SoulUp();
                if (souls != null)
                {
                    souls.text = string.Empty + PlayerSpell.soulCount;
                }
                PlayerSpell.soulIncrease = false;
            }
            // A cast, space or the joystick button with more than 1 soul and the game not paused,
            // clears the soul text.
            if ((Input.GetKeyDown("space") || Input.GetKeyDown("joystick button 0")) && PlayerSpell.soulCount > 1 && !PlayerController.isPaused)
            {
                if (souls != null)
                {
                    souls.text = "0";
                }
            }
        }


        //check if crystalHealth changes to show the low health red warning
        if (crystalBar > g_mgr.player.HP && !crystalFont)
        {
            pHPText.fontSize = 30;
            pHPText.color = Color.red;
            pHPText.text = string.Empty + g_mgr.player.HP;
            crystalFont = true;
        }

        //resetting warning back to normal once the give up button pressed
        else if (crystalFont)
        {
            crystalBar = g_mgr.player.HP;
            crystalFont = false;
            pHPText.fontSize = 20;
            pHPText.color = Color.white;
            pHPText.text = string.Empty + g_mgr.player.HP;
        }

        //The following are for the combo system

        //if combo gets added reset the timers
        if (AttackButtons.comboNumber > comboNum)
        {
            timeCombo = GUIController.timeReset;
        }
        //Set Highscore
        if (highScore < AttackButtons.comboNumber)
        {
            highScore = AttackButtons.comboNumber;
        }
        //return font size back to smallest
        if (fontIncrease == false)
        {
            combo.fontSize = 30;
        }
        //increment font size
        if (comboNum < AttackButtons.comboNumber)
        {
            combo.fontSize += 2;
        }
        //if combo gets hit and comboNumber can actually increment
        if(AttackButtons.combo == true && AttackButtons.comboNumber >= 1)
        {
            combo.text = string.Empty + AttackButtons.comboNumber;      //set combo text to show combo
            hitImg.enabled = true;                                      // show white hit photo
            // Every tenth combo, e.g. 10 or 20, gets a +10 font boost; fontIncrease is set back to
            // false right away.
            if (AttackButtons.comboNumber % 10 ==0 && fontIncrease == false)
            {
                combo.fontSize += 10;                                   //increase font size 
                fontIncrease = true;                                    //set font size change to true
                fontIncrease = false;                                   //set font size change to false
            }
            // The timer only runs down while combo is true and the count is at least 1.
            timeCombo -= Time.deltaTime;                               //decrement timer after each hit
            comboNum = AttackButtons.comboNumber;                       //keep track of the comboNumber
        }

        //if combo reaches 0 (from a miss or not doing anythign in general) get rid of the combo text and white hit picture
        else if (AttackButtons.comboNumber == 0)
        {
            hitImg.enabled = false;
            combo.text = string.Empty;

        }
        //When the timer reaches 0, hide combos and all text/photos associated with it
        if (timeCombo <= 0)
        {
            timeCombo = GUIController.timeReset;
            AttackButtons.combo = false;
            if (AttackButtons.combo == false)
            {
                combo.text = string.Empty;                  //remove combo text
                hitImg.enabled = false;                     //hide white hit image
                AttackButtons.comboNumber = 0;              //reset  combo number back to 0
                fontIncrease = false;                       //reset fonts
                timeCombo = GUIController.timeReset;
            }
        }
        //check if you're still alive
        if (GameManager.enemiesLeft + g_mgr.totaleSpawned != 0 && AttackButtons.loseCheck == false)
        {
            //keep track of the time since your alive
            timeScore += Time.deltaTime;
            //float keeps track of decimal places, round it!
            timeElapsed.text = "Time elapsed: " + Mathf.Round(timeScore);
        }

        // Results appear only after resultsDelay has counted down from 10 and the remaining enemy
        // sum reaches 0.
        if (GameManager.enemiesLeft == -g_mgr.totaleSpawned  && resultsDelay <= 0)
        {
            //show time, high hit amd high combo when they are trigergered
            timeElapsed.enabled = true;
            highHit.enabled = true;
            highCombo.enabled = true;
            //display score number on the highcombo
            highCombo.text = string.Empty + highScore;
        }

        else
        {
            //when they werent trigerred, dnt show it
            timeElapsed.enabled = false;
            highCombo.enabled = false;
            highHit.enabled = false;
            //count down the delay before the results can show
            resultsDelay -= Time.deltaTime;
            // This return is at the end of the method and changes nothing.
            if (resultsDelay <= 0)
            {
                return;
            }
        }
    }

    void PlaneCheck()
    {
        //display plane text
        plane.text = "Plane: " + g_mgr.player.WhatPlane();

        //if it is moving, remove arrows
        if (PlayerController.camIsMoving == true)
        {
            up.enabled = false;
            down.enabled = false;
        }

        //if it isnt moving, keep track of whether arrows should go up, down or both depending on what plane you are on
        if (PlayerController.camIsMoving == false)
        {
            // planeType 0 shows only the down arrow, 1 both, 2 only up; other values leave the
            // arrows as they are.
            switch (PlayerController.planeType)
            {
                case 0:
                    {
                        up.enabled = false;
                        down.enabled = true;
                        break;
                    }
                case 1:
                    {
                        up.enabled = true;
                        down.enabled = true;
                        break;
                    }
                case 2:
                    {
                        up.enabled = true;
                        down.enabled = false;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        TextCheck();        //all text checks
        PlaneCheck();       //plane check
    }
}
