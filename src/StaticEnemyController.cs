using UnityEngine;

public class StaticEnemyController : MonoBehaviour {
	//to store the enemy GameObject when instantiating
	public GameObject Enemy;

	/// <summary>
	/// Grows by 1 after each kill, so successive spawned enemies get 10, 11, 12 HP.
	/// </summary>
	public static int addHP = 10;
	public static Character enemy;

	public static bool init = true;

	public GameObject eHit;

	public static int xBox = 3;
	public static int yBox = 1;

	float move = 0.8f;
	float attack = 1.3f;
	public float hitVTime = 1.0f;

	/// <summary>
	/// Resets the static flag so a reloaded scene spawns again.
	/// </summary>
	void Awake(){
		init = true;
	}

	// Update is called once per frame
	void Update () {
		//meant to spawn enemies on the side
		if (init == true) {
			enemy = Instantiate (Enemy, transform.position, Quaternion.identity).GetComponent<Character>();
			enemy.transform.position = GridController.grids [xBox, yBox].transform.position;
			enemy.HP = addHP;
			move = 0.7f;
			init = false;
		}

		//to not have the condition loop repeatedly
		if (enemy) {
			//these lines detract from the time interval
			move -= Time.deltaTime;
			attack -= Time.deltaTime;

			//random movement
			if (move <= 0) {
				// Random.Range(3, 3) always returns 3, so the enemy only changes row, picking yBox
				// 0 to 2.
				enemy.transform.position = GridController.grids [xBox = Random.Range (3, 3), yBox = Random.Range (0, 3)].transform.position;
				move = 0.8f;
			}

			//attack cooldown
			if (attack <= 0) {
				Attack ();
				attack = 1.3f;
			}

			//if other scripts reduces HP
			if (enemy.HP <= 0) {
				// init stays false after this, so no new enemy spawns here; the destroyed
				// reference tests false next frame, which stops this block.
				Destroy (enemy.gameObject);
				addHP++;
			}
		}
	}

	//This is the function for enemy attack.
	void Attack () {
	}
}
