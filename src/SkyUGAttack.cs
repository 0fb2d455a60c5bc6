using UnityEngine;

/// <summary>
/// Same countdown as GroundAttack but reads FlyingEnemy.isAttack, so sky and underground enemies
/// share one flag.
/// </summary>
public class SkyUGAttack : GroundAttack {

    //For MinusHealth
    public override void MinusHealth() {
        GroundAttack.ouch = true;
        crystal.DoEmit();
        player.HP--;
        source.PlayOneShot(cryFX, vol);
        //restart the counter
        FlyingEnemy.isAttack = false;
    }

    //For Text
    public override void Text()
    {
        tmpTimer.text = "INCOMING!";
        //if attack is ready
        if (FlyingEnemy.isAttack == true){
            //if shield is up, just remove it.
            if (AbilityShield.isShieldUp == true){
                AbilityShield.isShieldUp = false;
            } 

            else {
                tmpTimer.text = "DANGER!";
                timer -= Time.deltaTime;
                
                //once you reached 0, take health away
                if (timer <= 0){
                    MinusHealth();
                    timer = 1.0f;
                }
            }
        }
    }

    /// <summary>
    /// Hides the base Update; Unity calls this one, and Text resolves to the override.
    /// </summary>
    void Update() {
        Text();
        Mute();
    }
}
