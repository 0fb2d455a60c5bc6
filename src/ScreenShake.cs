using UnityEngine;

/* handles the screenshake logic */
public class ScreenShake : MonoBehaviour
{
    public GameManager g_mgr;
    private float shake;
    public static bool checkDone;
    float shakeLength = 0.15f;
    float shakeAmount = 0.09f;
    float decreaseFactor = 1.0f;
    Vector3 zOffset;
    void Start()
    {
        shake = shakeLength;
        // Captured at start; the shake offsets x and y around the camera while z stays fixed at
        // -10.
        zOffset = new Vector3(transform.position.x, transform.position.y, -10); //does not change z
    }

    void Update()
    {
        if(checkDone == false) {
            if (shake > 0) {
                // Taken on the shake's first frame, so each random offset is around where it started.
                if (shake == shakeLength)
                {
                    zOffset = new Vector3(transform.position.x, transform.position.y, -10); //does not change z after the values have been modified
                }
                transform.localPosition = Random.insideUnitSphere * shakeAmount;
                transform.localPosition += zOffset;
                // Lasts about 0.15 seconds when decreaseFactor is 1.
                shake -= Time.deltaTime * decreaseFactor;
            } else { //snaps back onto the player's position
                shake = shakeLength;
                // Snaps the camera onto the player; checkDone then lets CamMovement follow the
                // player again.
                transform.localPosition = new Vector3(g_mgr.player.transform.position.x, g_mgr.player.transform.position.y, -10);
                checkDone = true;
            }
        }
    }
}
