/*
 * Drives the player's Animator each frame from PlayerController's static planeType and the same
 * attack keys PlayerController checks. Direction is first set to the plane type. A downward stick
 * on plane 2 then sets GoingDown, an attack key instead sets Attacking and replaces Direction with
 * an attack state, and otherwise both flags are cleared. It also sets the shield's isHit flag when
 * AbilityShield reports the shield down while the controller's shieldOn is still true.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
    private PlayerController play;
    private Animator animator;
    
    // Start is called before the first frame update
    void Start()
    {
        play = GetComponent<PlayerController>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        float moveY = Input.GetAxis("Vertical");
        switch (PlayerController.planeType) {
            case 0:
                animator.SetInteger("Direction", 0);
                break;
            case 1:
                animator.SetInteger("Direction", 1);
                break;
            case 2:
                animator.SetInteger("Direction", 2);
                break;
            default:
                break;
        }
            if (moveY < 0 && PlayerController.planeType == 2) {
                animator.SetBool("GoingDown", true);
            } else if (Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("joystick button 3") || Input.GetKeyDown("joystick button 1") || Input.GetKeyDown("x") || Input.GetKeyDown("y") || Input.GetKeyDown("b")) {
                animator.SetBool("Attacking", true);
                switch (PlayerController.planeType) {
                    case 0:
                        animator.SetInteger("Direction", 3);
                        break;
                    case 1:
                        // Integer Random.Range excludes its upper bound, so plane 1 attacks pick
                        // state 4, 5 or 6 and plane 2 attacks pick 7, 8 or 9.
                        animator.SetInteger("Direction", Random.Range(4,7));
                        break;
                    case 2:
                        animator.SetInteger("Direction", Random.Range(7,10));
                        break;
                    default:
                        break;
                }
            } else {                
                animator.SetBool("GoingDown", false);
                animator.SetBool("Attacking", false);
            }
        if(AbilityShield.isShieldUp == false && play.shieldOn == true) {
            play.shieldUp.GetComponent<Animator>().SetBool("isHit", true);
        }
    }
}
