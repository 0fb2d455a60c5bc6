/*
 * Drives the in-game pause menu. Escape or joystick button 7 toggles it by setting Time.timeScale
 * and the shared PlayerController.isPaused flag. Button callbacks switch between the pause, how-to
 * and quit-confirm panels, and every frame a button tagged defaultButton is kept selected so a
 * controller can navigate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour {

    public GameManager manager;
    public GameObject pauseMenu;
    public GameObject pause, confirm, how;
    public EventSystem eSys;


    // Use this for initialization
    void Start()
    {
        
        pauseMenu.SetActive(false);
        eSys = EventSystem.current;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.anyKeyDown)
        {
            OnButtonPress();
        }
        EventSelect();
    }

    void PauseScreen()
    {
        
        // A timeScale of 0 stops everything driven by Time.deltaTime, and isPaused is the flag the
        // enemy and GUI scripts test before they move or read input.
        Time.timeScale = 0;
        PlayerController.isPaused = true;
        pauseMenu.SetActive(true);
        confirm.SetActive(false);
        pause.SetActive(true);
        how.SetActive(false);
    }

     public void UnPauseScreen()
    {
        //by pressing the same buttons again
        if(confirm.activeInHierarchy || how.activeInHierarchy)
        {
            PauseScreen();      //go back to the pause screen
            return;
        }
        Time.timeScale = 1;
        PlayerController.isPaused = false;
        pauseMenu.SetActive(false);
    }

    void OnButtonPress()
    {
        if(Input.GetKeyDown("joystick button 7") || Input.GetKeyDown(KeyCode.Escape))
        {
            if(PlayerController.isPaused)
            {
                UnPauseScreen();
            }
            else
            {
                PauseScreen();
            }
        }
    }

    /* 
     * Button callbacks 
     */
    public void OnClickQuit()
    {
        confirm.SetActive(true);
        pause.SetActive(false);
    }

    public void OnClickResume()
    {
        //if this button is pressed on the pause screen
        UnPauseScreen();
    }

    public void OnClickConfirmY()
    {
        // timeScale is global and carries over the scene load, so it is set back to 1 before the
        // main menu loads.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
        //Quit to main menu
    }

    public void OnClickHow()
    {
        how.SetActive(true);
        pause.SetActive(false);
    }
    void EventSelect()
    {
        GameObject selectedGameObject = eSys.currentSelectedGameObject;
        // When nothing is selected, or a panel switch has hidden the selected button, selection
        // falls back to the active object tagged defaultButton so gamepad navigation keeps
        // working.
        if(selectedGameObject == null || !selectedGameObject.activeInHierarchy)
        {
            GameObject defaultButton = GameObject.FindGameObjectWithTag("defaultButton");
            eSys.SetSelectedGameObject(defaultButton);
        }
    }
}
