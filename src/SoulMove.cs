/*
 * Flies a soul sprite toward the scene object named soulIcon at up to 2 units per frame and
 * destroys it on arrival, except in Level2 and Level3, where it stays put.
 */
using UnityEngine;

public class SoulMove : MonoBehaviour {

    [Tooltip("Soul animation")]
    private GameObject soulIcon;

    // Use this for initialization
    void Start () {
        soulIcon = GameObject.Find("soulIcon");
    }
	
	// Update is called once per frame
	void Update () {
        if (GameManager.instance.currLevel != GameManager.Levels.Level2 && GameManager.instance.currLevel != GameManager.Levels.Level3)
        {
            transform.position = Vector3.MoveTowards(transform.position, soulIcon.transform.position, 2.0f);
            if (transform.position == soulIcon.transform.position)
            {
                Destroy(gameObject);
            }
        }
    }
}
