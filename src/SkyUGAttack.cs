using UnityEngine;

/// <summary>
/// Same countdown as GroundAttack but reads the isAttack of its own FlyingEnemy, sky or
/// underground.
/// </summary>
public class SkyUGAttack : GroundAttack {
    //this attacker's own enemy; a tutorial flyer has none
    FlyingEnemy enemy;

    /// <summary>
    /// Hides the base Start, as Update does below, to look up its own FlyingEnemy once.
    /// </summary>
    new void Start() {
        base.Start();
        enemy = GetComponent<FlyingEnemy>();
    }

    //For MinusHealth
    public override void MinusHealth() {
        GroundAttack.ouch = true;
        crystal.DoEmit();
        player.HP--;
        source.PlayOneShot(cryFX, vol);
        //restart the counter
        enemy.isAttack = false;
    }

    //For Text
    public override void Text()
    {
        tmpTimer.text = "INCOMING!";
        //if this enemy's attack is ready; a tutorial flyer has no FlyingEnemy and never attacks
        if (enemy != null && enemy.isAttack == true){
            //if shield is up, just remove it; it takes the pending hit, a second more on the counter.
            if (AbilityShield.isShieldUp == true){
                AbilityShield.isShieldUp = false;
                timer += 1.0f;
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
