/*
 * Runs a timed splash screen. A six-second countdown swaps in the team sprite at half scale once
 * three seconds remain, lets any key skip to the MainMenu scene once under 1.9 seconds remain, and
 * loads that scene when the countdown runs out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mirerel : MonoBehaviour {
    public Sprite team;
    private SpriteRenderer sprite;
    private float time;

    // Use this for initialization
    void Start () {
        time = 6f;
        sprite = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        if (time <= 3f)
        {
            sprite.sprite = team;
            sprite.transform.localScale = new Vector3(0.2f, .2f, 1);
        }
        if (time <= 1.9f && Input.anyKeyDown)
        {
            SceneManager.LoadScene("MainMenu");
        }
        if(time > 0)
        {
            time -= Time.deltaTime;
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
