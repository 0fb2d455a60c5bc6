/*
 * Runs the start screen. Start shows only the main panel, and the button callbacks swap it with
 * the quit-confirm, credits and how-to panels or load the TutorialLevel1 or Gridlock scenes.
 * Update keeps a button tagged defaultButton selected so a controller can navigate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class StartManager : MonoBehaviour
{
    /* Start Screen */
    public GameObject main;
    public GameObject confirm;
    public GameObject credit;
    public GameObject how;
    public EventSystem eSys;


    // Use this for initialization
    void Start()
    {
        eSys = EventSystem.current;
        main.SetActive(true);
        confirm.SetActive(false);
        credit.SetActive(false);
        how.SetActive(false);
    }
    
    /* 
     * Button callbacks 
     */
    public void OnClickStart()
    {
        SceneManager.LoadScene("TutorialLevel1");
    }

    public void OnClickGame()
    {
        SceneManager.LoadScene("Gridlock");
    }

    public void OnClickQuit()
    {
        main.SetActive(false);
        confirm.SetActive(true);
    }

    public void OnClickConfirmY()
    {
        // Application.Quit closes a built player; in the editor it does nothing.
        Application.Quit();
    }

    public void OnClickConfirmN()
    {
        main.SetActive(true);
        confirm.SetActive(false);
    }

    public void OnClickCredit()
    {
        credit.SetActive(true);
        main.SetActive(false);
    }

    public void OnClickBack()
    {
        // Back is shared by the credits and how-to panels, so it hides both instead of tracking
        // which one is open.
        credit.SetActive(false);
        how.SetActive(false);
        main.SetActive(true);
    }

    public void OnClickHow()
    {
        how.SetActive(true);
        main.SetActive(false);
    }
    void EventSelect()
    {
        GameObject selectedGameObject = eSys.currentSelectedGameObject;

        // Reselects when a panel swap has hidden the selected button or nothing is selected.
        if(selectedGameObject == null || !selectedGameObject.activeInHierarchy)
        {
            GameObject defaultButton = GameObject.FindGameObjectWithTag("defaultButton");
            eSys.SetSelectedGameObject(defaultButton);
        }
    }

    void Update()
    {
        EventSelect();
    }
}
