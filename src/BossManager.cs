using UnityEngine;

/// <summary>
/// To control the boss stage of the game
/// </summary>
public class BossManager : MonoBehaviour {
    //Attack Button Scripts
    AttackButtons ab;

	//To hold BossManager.instance
	public static BossManager instance = null;
	//Boss
	public GameObject egg; //mid point
	public GameObject birdHead;
	
	//Spawn Point for egg
	public GameObject[] spawnPos;

	
	public GameObject ashPortal;

    //to make sure scripts are stopped
	public static bool stopSpawning;

	GameObject birdEgg;
	GameObject birdie;
	GameObject portalAsh;
	
	int rand;

	public int stage = 1;

	int eggSpawned;

	public bool resetSwarm;

	//Awake is always called before any Start functions
	void Awake ()
	{
		//Check if instance already exists
		if (instance == null){
			//if not, set instance to this
			instance = this;
		} else if (instance != null){
			Destroy (gameObject);
		}
		//make sure spawning can happen
		BossManager.stopSpawning = false;

		//reset Swarm
		resetSwarm = false;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		CheckStage ();
		StagePrompt ();
		KillAll ();
	}

    /// <summary>
    /// Runs every frame; while enemiesLeft is exactly -44 it destroys one object tagged "Enemy" per
    /// frame, so clearing several takes several frames.
    /// </summary>
    void KillAll(){
		//To detect all the empty swarms and remove it.
		GameObject enemy = GameObject.FindWithTag ("Enemy");
		if (GameManager.enemiesLeft == -44 && enemy != null){
			Destroy (enemy);
		}
	}

	/// <summary>
	/// Thresholds use ==, so each fires only on the frames enemiesLeft holds that exact value;
	/// skipping a number skips its step.
	/// </summary>
	void CheckStage () {
		if (GameManager.enemiesLeft == -10){
			BossManager.stopSpawning = true;
			GameManager.isType = new Vector3 (0, 99, 99);	
		}
		if (GameManager.enemiesLeft == -15){
			stage = 2;
		}
		// Reaching 5 eggs ends stage 2: clears the boss pieces, re-enables spawning and requests a
		// swarm. The increment to 6 keeps this block from running again.
		if (eggSpawned == 5){
			stage = 3;
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
			BossManager.stopSpawning = false;
			resetSwarm = true;
			eggSpawned++;
		}
		// Not before the swarm has come: enemiesLeft may already be -20 at the handover.
		if (GameManager.enemiesLeft == -20 && resetSwarm == false){
			BossManager.stopSpawning = true;
			GameManager.isType = new Vector3 (0, 99, 99);	
		}
		if (GameManager.enemiesLeft == -25){
			stage = 4;
		}
		// Same handover for stage 4 at 10 eggs; the increment to 11 makes it one-shot.
		if (eggSpawned == 10){
			stage = 5;
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
			BossManager.stopSpawning = false;
			resetSwarm = true;
			eggSpawned++;
		}
		
		if (GameManager.enemiesLeft == -35){
			BossManager.stopSpawning = true;
			GameManager.isType = new Vector3 (0, 99, 99);	
		}
		if (GameManager.enemiesLeft == -40){
			stage = 6;
		}
		// No increment here, so once eggSpawned is 16 the destroys repeat every frame with
		// already-destroyed references.
		if (eggSpawned == 16){
			stage = 7;
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
		}
	}
	
	/// <summary>
	/// Called every frame; the eggSpawned bounds keep each stage's opening spawn to a single egg.
	/// </summary>
	public void StagePrompt () {
		// Only when no egg exists yet, which happens once, right after stage becomes 2.
		if (stage == 2 && eggSpawned == 0){
			// Integer Random.Range excludes the max, so stage 2 picks spawnPos 0 or 1.
			rand = Random.Range (0,2);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
		}
		// resetSwarm is set in CheckStage and never cleared here, so SpawnSwarm is called every
		// frame while stopSpawning stays false.
		if (stage == 3 && BossManager.stopSpawning == false && resetSwarm == true){
			GameManager.instance.SpawnSwarm ();
		}
		// Entered with eggSpawned at 6 after the stage 3 handover, so this allows one spawn,
		// taking it to 7.
		if (stage == 4 && eggSpawned <= 6){
			// Picks spawnPos 3, 4 or 5; spawnPos needs at least 6 entries.
			rand = Random.Range (3,6);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
		}
		if (stage == 5 && BossManager.stopSpawning == false && resetSwarm == true){
			GameManager.instance.SpawnSwarm ();
		}
		// Entered at 11 after the stage 5 handover; one spawn takes it to 12.
		if (stage == 6 && eggSpawned <= 11){
			rand = Random.Range (0,6);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
		}
	}
	
	//to spawn the egg after killing the enemy.
	public void SpawnEgg () {
		// Only after a kill has set isType to (99, 99, 99); the old egg, head and portal are
		// destroyed before a replacement is placed at a fresh random position.
		if (stage == 2 && eggSpawned < 5 && GameManager.isType == new Vector3 (99, 99, 99)){
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
			rand = Random.Range (0,2);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
		}
		// Caps stage 4 at 12, but stage 4 begins at 7, so only 5 respawns occur before the count
		// reaches 12.
		if (stage == 4 && eggSpawned < 12 && GameManager.isType == new Vector3 (99, 99, 99)){
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
			rand = Random.Range (3,6);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
		}
		// Allows the count to reach 16, where CheckStage moves to stage 7.
		if (stage == 6 && eggSpawned < 16 && GameManager.isType == new Vector3 (99, 99, 99)){
			Destroy (birdie);
			Destroy (birdEgg);
			Destroy (portalAsh);
			rand = Random.Range (0,6);
			birdEgg = Instantiate (egg, spawnPos[rand].transform.position, Quaternion.Euler(new Vector3 (0f, 0f, 90f)));
			birdie = Instantiate (birdHead, birdEgg.transform.position, Quaternion.identity);
			portalAsh = Instantiate (ashPortal, birdEgg.transform.position, Quaternion.identity);
			eggSpawned++;
			Debug.Log (eggSpawned);
		}
	}


}
