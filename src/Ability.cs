using UnityEngine;

public class Ability : MonoBehaviour {
    //declaring a new enum AreaTarget
	public enum AreaTarget {
		Player,
		Enemy
	}
    // Sprite to use as the icon in the inventory
    public Sprite icon;

    public AreaTarget areaTarget;

    /// <summary>
    /// X ranges for the player side (0–2) and enemy side (3–5).
    /// </summary>
    static private Vector2 playerBounds = new Vector2(0f, 2f);
    static private Vector2 enemyBounds = new Vector2(3f, 5f);

    private Vector2 bounds;


    /// <summary>
    /// bounds is assigned here but not read by any method shown.
    /// </summary>
    void Start () {
        if (areaTarget == AreaTarget.Player) {
            this.bounds = playerBounds;
        }
        else {
            this.bounds = enemyBounds;
        }
    }

    /* No target abilities. */
    public virtual void Activate() {
    }

    /* Single target abilities. */
    public virtual void Activate(Character target) {
    }
}
