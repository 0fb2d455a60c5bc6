/*
 * Runs a crystal's particles and hit points: Start gives it an additive material and a faint
 * magenta idle stream, DoEmit switches to a larger white burst, and Update counts hits from the
 * static GroundAttack.ouch flag.
 */
using UnityEngine;

public class CrystalBehaviour : MonoBehaviour {
    ParticleSystem ps;
    SpriteRenderer sr;
    GameObject go;
    public Material mat;


    [Tooltip("Crystal Health (need to multiply by amount of crystals)")]
    public int crystalHP = 25;

    void EmitSettings(){
        //initial emitting
        var particleMain = ps.main;
        var particleEmission = ps.emission;
        particleMain.startColor = Color.magenta;
        particleMain.startSize = 0.01f;
        particleMain.startLifetime = 0.1f;
        particleEmission.rateOverTime = 500;
    }

    void Start(){
        // The additive material is applied before EmitSettings so the idle stream starts with it;
        // DoEmit later swaps in mat.
        Material material = new Material (Shader.Find("Particles/Additive"));
        go = new GameObject("Particle System");
        ps = GetComponent<ParticleSystem>();
        sr = GetComponent<SpriteRenderer>();
        //particle material
        GetComponent<ParticleSystemRenderer>().material = material;
        EmitSettings();

    }


    //emit when executed
    public void DoEmit(){
        var particleMain = ps.main;
        var particleEmission = ps.emission;
        ParticleSystemRenderer psRenderer = ps.GetComponent<ParticleSystemRenderer>();

        var colorOverTime = ps.colorOverLifetime;

        particleMain.startColor = Color.white;
        particleMain.startSize = 0.1f;
        particleMain.startLifetime = 0.3f;
        particleEmission.rateOverTime = 1000;
        psRenderer.material = mat;

		colorOverTime.enabled = true;

		Gradient gradient = new Gradient ();
		// Each particle turns from red to white in the first fifth of its life while its alpha
		// fades from 1 to 0.
		gradient.SetKeys(new GradientColorKey[] { new GradientColorKey (Color.red, 0.0f), new GradientColorKey (Color.white, 0.2f) }, new GradientAlphaKey[] { new GradientAlphaKey (1.0f, 0.0f), new GradientAlphaKey (0.0f, 1.0f) });
		colorOverTime.color = gradient;
  
    }
	// Update is called once per frame
	
	void Update () {
        go.transform.position = Vector3.MoveTowards(go.transform.position, transform.position, 2.5f * Time.deltaTime);
        //if it gets hit -1 health
        
        if (GroundAttack.ouch == true){
            // ouch is one static flag for all crystals, so the first crystal Update that sees it
            // takes the point and clears it.
            crystalHP--;
            GroundAttack.ouch = false;
        }
        else{
            // Only color, size and rate return to idle here; the 0.3 lifetime, mat and the
            // gradient set by DoEmit remain.
            var particleMain = ps.main;
            var particleEmission = ps.emission;
            
            particleMain.startColor = Color.magenta;
            particleMain.startSize = 0.01f;
            particleEmission.rateOverTime = 500;
        }
	}
}
