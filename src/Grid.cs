/*
 * Holds one board cell's danger and walkability flags and its occupant.
 */
using UnityEngine;

/* for each grid */
public class Grid : MonoBehaviour {

    public bool IsDangerous = false;
    public Character character = null;
    public bool IsWalkable = true;
}
