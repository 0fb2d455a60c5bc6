/*
 * Activate on a Player-targeted shield sets a static flag that the attack countdowns read and
 * clear; Enemy targeting does nothing.
 */
using UnityEngine;

public class AbilityShield : Ability
{
    public GameManager game_manager;
    public static bool isShieldUp = false;

    public override void Activate()
    {
        switch (areaTarget)
        {
            case Ability.AreaTarget.Player:
                isShieldUp = true;
                break;
            case Ability.AreaTarget.Enemy:
                break;

        }
    }
}
