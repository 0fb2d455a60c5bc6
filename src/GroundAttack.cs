using UnityEngine;

public class GroundAttack : MonoBehaviour {
    public CrystalBehaviour crystal;
    public TextMesh tmpTimer;
	public TextMesh prefab_timer;
    GameObject manager;
    //access player
    public PlayerController player;
    public float timer;
    public static bool ouch;
    //this attacker's own enemy; a tutorial dummy has none
    Enemy enemy;

    public AudioSource source;
    public AudioClip cryFX;
    public float vol;

    [Tooltip("Minimum volume")]
    public float minVol = 0.5f;

    [Tooltip("Maximum volume")]
    public float maxVol = 1f;

    // Use this for initialization
    public void Start () {
        //give timer 1.0 second
        timer = 1.0f;

        // Needs a GameObject named exactly "GameManager" in the scene, or Start throws.
        manager = GameObject.Find("GameManager");
        //to generate a text
		tmpTimer = Instantiate(prefab_timer);

        // With worldPositionStays false the label takes the parent's transform; the next line then
        // places it in world space.
        tmpTimer.transform.SetParent(transform,false);
		tmpTimer.transform.position = transform.position - new Vector3(1.25f, 0.95f, 0f);
		
		tmpTimer.fontStyle = FontStyle.BoldAndItalic;
		tmpTimer.fontSize = 12;

        //to grab OG player
        player = manager.GetComponent<GameManager>().player;

        source = GetComponent<AudioSource> ();
        enemy = GetComponent<Enemy>();
        // Picked once per attacker, between minVol and maxVol.
        vol = Random.Range(minVol, maxVol);
		
	}

    /// <summary>
    /// Takes player HP, not crystal HP; the crystal loses HP when it reads ouch. Clearing its
    /// enemy's isAttack waits for the next Enemy.Update to set it again.
    /// </summary>
    public virtual void MinusHealth() {
        ouch = true;
        crystal.DoEmit();
        player.HP--;
        source.PlayOneShot (cryFX, vol);
        //restart the counter
        enemy.isAttack = false;
    }
    
    public virtual void Text()
    { 
        tmpTimer.text = "INCOMING!";
        //if this enemy's attack is ready; a tutorial dummy has no Enemy and never attacks
        if (enemy != null && enemy.isAttack == true){
            //if shield is up, just remove it.
            if (AbilityShield.isShieldUp == true){
                // The shield is used up and blocks the pending hit: a second more on the countdown.
                AbilityShield.isShieldUp = false;
                timer += 1.0f;
            } 

            else {
                tmpTimer.text = "DANGER!";
                // One point of damage per second of unshielded contact.
                timer -= Time.deltaTime;
                
                //once you reached 0, take health away
                if (timer <= 0){
                    MinusHealth();

                    timer = 1.0f;
                }
            }
        }
    }

    public void Mute(){
        // Clears the clip so later PlayOneShot calls have nothing to play.
        if (player.HP <= 0) {
            cryFX = null;
            source.loop = false;
        }
    }

    void Update() {
        Text();
        Mute();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // if the collider is a crystal
        if (col.tag == "Crystal")
        {

            // crystal stays null until a "Crystal" trigger is entered; MinusHealth needs it set.
            crystal = col.GetComponent<CrystalBehaviour>();
        }
    }

}
