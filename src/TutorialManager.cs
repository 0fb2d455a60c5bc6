/*
 * Drives the tutorial prompts. ChangeText advances a static step counter, helpNum, from
 * GameManager.tutorialEnemy counts and button presses. Update then writes that step's help text
 * and shows its controller hints for Level2, Level3 or Level4. GameManager.removeText hides the
 * panel and resets the step, and the static canGoUp and canGoDown flags drive the plane arrows.
 * ChangeText runs first each frame, so the text shown always matches the step reached in that
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

    public static TutorialManager instance = null;          //singleton

    public Text help;
    public GameObject upArrow;
    public GameObject downArrow;
    public GameObject panel;

    public GameObject dPadUp;
    public GameObject dPadLeft;
    public GameObject dPadRight;
    public GameObject dPadDown;
    public GameObject x;
    public GameObject y;
    public GameObject b;
    public GameObject a;

    /// <summary>
    /// Static, so the step survives scene changes; each new manager's Awake sets it back to 0.
    /// </summary>
    public static int helpNum;
    
	// Use this for initialization
	void Awake ()
    {
        // The first manager to wake becomes instance; any later one destroys its GameObject, but
        // its Awake still goes on to reset helpNum.
        if (instance == null)
        {
            //First time used
            instance = this;
        }
        else if (instance != null)
        {
            //more than one instance persist in game
            Destroy(gameObject);
        }
        helpNum = 0;
	}

    // Use this for initialization
    void Start ()
    {
        // Every controller hint starts hidden. A case turns on the hints its step needs, and they
        // stay on until a later case turns them off.
        dPadUp.SetActive(false);
        dPadLeft.SetActive(false);
        dPadRight.SetActive(false);
        dPadDown.SetActive(false);
        x.SetActive(false);
        y.SetActive(false);
        b.SetActive(false);
        a.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
        ChangeText();
        //For sky plane
        #region TutorialLevel1
        if (GameManager.instance.currLevel == GameManager.Levels.Level2)
        {
            // The text is rewritten every frame from helpNum. Hints turned on stay on, so step 3
            // shows X, Y and B plus both left and right.
            switch (helpNum)
            {
                case 0:
                    {
                        help.text = "Welcome to your training, Protect the Crystal!";
                        x.SetActive(true);
                        y.SetActive(true);
                        b.SetActive(true);
                    } break;
                case 1:
                    {
                        help.text = "Match the button to the enemy to defeat it!";
                    } break;
                case 2:
                    {
                        help.text = "Watch out! They're coming from the other side! Try pressing left!";
                        x.SetActive(true);
                        y.SetActive(true);
                        b.SetActive(true);
                        dPadLeft.SetActive(true);
                    } break;
                case 3:
                    {
                        help.text = "Now let's see if you can handle them coming at both sides!";
                        dPadRight.SetActive(true);
                    } break;
                default:
                    break;
            }
        }
        #endregion

        //For sky plane
        #region TutorialLevel2
        if (GameManager.instance.currLevel == GameManager.Levels.Level3)
        {
            // Level3 runs steps 0 to 5: the up hint appears at step 2, is hidden at step 3 and
            // returns at step 5, alongside the down hint from step 4.
            switch (helpNum)
            {
                case 0:
                    {
                        help.text = "Let's see how you handle tougher enemies...Match top to bottom!";
                        x.SetActive(true);
                        y.SetActive(true);
                        b.SetActive(true);
                        dPadLeft.SetActive(true);
                        dPadRight.SetActive(true);
                    } break;
                case 1:
                    {
                        help.text = "Enemies could have more buttons for you to match in the future!";
                    } break;
                case 2:
                    {
                        help.text = "Oh it looks like there's something above? Try pressing up!";
                        dPadUp.SetActive(true);
                    } break;

                case 3:
                    {
                        help.text = "Protect the crystals at both sides!";
                        dPadUp.SetActive(false);
                    } break;
                case 4:
                    {
                        help.text = "Looks like there are enemies below too! Try pressing down!";
                        dPadDown.SetActive(true);
                    } break;
                case 5:
                    {
                        help.text = "Manage between both planes to protect the crystals!!";
                        dPadUp.SetActive(true);
                    } break;
                default:
                    break;
            }
        }
        #endregion

        //For ug plane
        #region TutorialLevel3
        if (GameManager.instance.currLevel == GameManager.Levels.Level4)
        {
            switch (helpNum)
            {
                case 0:
                    {
                        help.text = "For the final test, the enemies will come from all sides!";
                    } break;
                case 1:
                    {
                        help.text = "Press A to activate the spells! Defeat enemies for more powerful spells";
                    } break;
                case 2:
                    {
                        // Sets the global removeText, which the block below acts on in the same
                        // frame, hiding the panel and returning helpNum to 0.
                        GameManager.removeText = true;
                    } break;

            }
        }
        #endregion
        
        // While removeText stays true, this hides the panel and resets the step to 0 every frame.
        if (GameManager.removeText == true)
        {
            //hide everything
            panel.SetActive(false);
            helpNum = 0;
        }

        if (GameManager.removeText == false)
        {
            //show everything
            panel.SetActive(true);
        }

        // upArrow is only ever switched on here, while downArrow follows canGoDown both ways.
        if (GameManager.canGoUp)
        {
            upArrow.SetActive(true);
        }

        if (GameManager.canGoDown)
        {
            downArrow.SetActive(true);
        }

        if (!GameManager.canGoDown)
        {
            downArrow.SetActive(false);
        }

    }
    private void ChangeText()
    {
        //For sky plane
        #region TutorialLevel1
        if (GameManager.instance.currLevel == GameManager.Levels.Level2)
        {
            // The checks run one after another in a single call, so a frame can pass several
            // steps. For example, a button press with tutorialEnemy at 3 moves the step from 0 to
            // 2 in one frame.
            if (helpNum == 0)
            {
                if (Input.GetKeyDown("joystick button 0") || GameManager.tutorialEnemy == 2)
                {
                    helpNum++;
                }
            }
            if (helpNum == 1)
            {
                if (GameManager.tutorialEnemy == 3)
                {
                    helpNum++;
                }
            }
            if (helpNum == 2)
            {
                // More than 4 means at least 5 enemies.
                if (GameManager.tutorialEnemy > 4)
                {
                    helpNum++;
                }
            }
        }
        #endregion

        //For sky plane
        #region TutorialLevel2
        if (GameManager.instance.currLevel == GameManager.Levels.Level3)
        {
            if (helpNum == 0)
            {
                if (Input.GetKeyDown("joystick button 0") || GameManager.tutorialEnemy == 5)
                {
                    helpNum++;
                }
            }
            if (helpNum == 1)
            {
                // Reaching 5 enemies also unlocks the up arrow through canGoUp before step 2's
                // "press up" prompt shows; a count of exactly 5 at step 0 passes both steps in one
                // frame.
                if (GameManager.tutorialEnemy >= 5)
                {
                    GameManager.canGoUp = true;
                    helpNum++;
                }
            }
            if (helpNum == 2)
            {
                // Later steps advance at 10, 14 and 19 enemies; step 5 has no exit here.
                if (GameManager.tutorialEnemy >= 10)
                {
                    helpNum++;
                }
            }
            if (helpNum == 3)
            {
                if (GameManager.tutorialEnemy >= 14)
                {
                    helpNum++;
                }
            }
            if (helpNum == 4)
            {
                if (GameManager.tutorialEnemy >= 19)
                {
                    helpNum++;
                }
            }
        }
        #endregion

        //For ug plane
        #region TutorialLevel3
        if (GameManager.instance.currLevel == GameManager.Levels.Level4)
        {
            // Level4 moves past its opening prompt once 8 enemies are counted.
            if (GameManager.tutorialEnemy >= 8 && helpNum == 0)
            {
                helpNum++;
            }
        }

        // This block sits outside the Level4 test, so it applies whenever helpNum is 1 in any
        // level. In a frame with joystick button 0 or space pressed, the step advances at 12 or
        // more enemies; in a frame without either, it needs 20.
        if (helpNum == 1)
        {
            if (Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("space"))
            {
                if (GameManager.tutorialEnemy >= 12)
                {
                    helpNum++;
                }
            }

            else
            {
                if (GameManager.tutorialEnemy >= 20)
                {
                    helpNum++;
                }
            }
        }
        #endregion
    }
}
