/*
 * Clones the grid1 prefab into a three-by-three board in Awake and stores the cells in the static
 * grids array that PlayerController reads to place the player.
 */
using UnityEngine;

/* Board for the game */
public class GridController : MonoBehaviour {
    public static GameObject[,] grids = null;
    public bool cantHitEnemy = true;

    private int width = 3, height = 3;
    public bool invulEnemy = false;
    public GameObject grid1;
    public static int xOccupied;
    public static int yOccupied;
    public static bool changedColour = false;

    //build the grid cells from the prefab
    private void Awake()
    {
        grids = new GameObject[width, height];
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                // Indexed [column, row]: x is -9.8, 0 or 9.8 and y is 12.47, -0.03 or -12.53, so
                // row 0 is the top.
                GameObject grid = Instantiate(grid1, new Vector3(-9.8f + j * 9.8f, 12.47f - i * 12.5f), Quaternion.identity);
                grid.name = "Grid_" + j + "_" + i;
                grids[j, i] = grid;
            }
        }
    }
}
