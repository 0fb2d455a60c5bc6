/*
 * Counts down on screen before play: shows 5 to 1, each for 0.8 s, then "GO!" for 0.7 s, then
 * hides prepre and raises the static startNow flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreStartAnimation : MonoBehaviour {
	private Animator animator;
	public GameObject prepre;
	public Text PreStart;
	private int transition = 5;
	private float time = 0.03f;
	public static bool startNow = false;
	void Awake(){
		// Static fields outlive scene reloads, so the flag is cleared here each time.
		startNow = false;
	}
	void Start () {
		animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		if(time <= 0){
			if(transition > 0){
				animator.SetInteger ("Transition", 5);
				PreStart.text = "" + transition;
				transition--;
				time = 0.8f;
			}else if(transition == 0){
				animator.SetInteger ("Transition", 0);
				PreStart.text = "GO!";
				transition--;
				time = 0.7f;
			}else if(transition == -1){
				prepre.SetActive (false);
				startNow = true;
				
			}
		}
	}
}
