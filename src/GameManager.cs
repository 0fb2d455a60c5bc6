/*
 * Runs a single scene-wide game controller that picks the level from the active scene's name,
 * creates the player and that level's crystals, and then each frame slides the crystals to fixed
 * spots, moves the hitbox to the grid cell the player faces, and spawns enemies. The opening wave
 * comes from SpawnEnemies once PreStartAnimation.startNow is raised. Later single spawns happen
 * when other code sets isType to a code vector and checkToSpawn to true, which NewSpawnEnemies
 * then matches. The counters enemiesSpawned and tutorialEnemy are compared with totaleSpawned to
 * stop further spawning. Most flags are static so that other classes can read and set them without
 * a reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    #region enemy types {ground, flying}
    /// <summary>
    /// These constants are used both as the X part of the isType code and as indexes into the
    /// prefab arrays, so several share values (0 and 1) and differ only by which array they index.
    /// Codes stay apart through Y and Z: tutorial dummies use Y 3 to 7, 98 and 99; tutorial flies
    /// use Y 6 to 10, 96 and 97 with Z 0; level enemies use Y 0 and 2; TUTORIAL_UG uses 94 and 95.
    /// </summary>
    [NonSerialized]
    public static int FLYING_EYEBALL = 0;
    [NonSerialized]
    public static int GROUND_CATERPILLAR = 1;
    [NonSerialized]
    public static int GROUND_SPIDER = 0;
    [NonSerialized]
    public static int GROUND_CRAB = 3;
    [NonSerialized]
    public static int TUTORIAL_UG = 1;

    [NonSerialized]
    public static int TUTORIAL_DUMMY = 0;
    [NonSerialized]
    public static int TUTORIAL_FLY = 0;
    [NonSerialized]
    public static int FLYING_SPICYBIRD = 10;
    #endregion
    #region enemy instances
    /// <summary>
    /// Within this class only ground_left is assigned, to the newest spider spawned on the left
    /// middle cell in Level1 or Level5.
    /// </summary>
    [NonSerialized]
    public static Enemy ground_right, ground_left;
    [NonSerialized]
    public static TutorialEnemies tut_right, tut_left;
    [NonSerialized]
    public static TutorialFly ftut_right, ftut_left;
    [NonSerialized]
    public static FlyingEnemy fly_right, fly_left;
    [NonSerialized]
    public static TutorialFly gtut_right, gtut_left;
    [NonSerialized]
    public static FlyingEnemy ug_right, ug_left;
    #endregion

    /// <summary>
    /// Singleton reference set in Awake; a second GameManager destroys its own GameObject.
    /// </summary>
    public static GameManager instance = null;
    public PlayerController playerPrefab;
    /// <summary>
    /// Each prefab array is indexed by the type constants above, so it needs at least as many
    /// entries as the largest index used with it: enemyPrefab needs index 0, f_enemyPrefab needs 0
    /// and 1, t_enemyPrefab needs 0, and ft_enemyPrefab needs 0 and 1.
    /// </summary>
    public Enemy[] enemyPrefab;
    public FlyingEnemy[] f_enemyPrefab;
    public TutorialEnemies[] t_enemyPrefab;
    public TutorialFly[] ft_enemyPrefab;
    public AttackButtons[] atkbtns;
    /// <summary>
    /// Repositioned every frame by SpawnHitBox.
    /// </summary>
    public GameObject hitbox;

    /// <summary>
    /// Levels 1, 4 and 5 read six entries, and Start sums the HP of every entry whatever the level.
    /// </summary>
    public CrystalBehaviour[] crystalPrefab;
    /// <summary>
    /// Only the crystals created for the current level are assigned: Level2 sets crystal1 and
    /// crystal2, Level3 sets crystal1 to crystal4, and the other levels set all six. Update moves
    /// exactly those.
    /// </summary>
    public CrystalBehaviour crystal1;
    public CrystalBehaviour crystal2;
    public CrystalBehaviour crystal3;
    public CrystalBehaviour crystal4;
    public CrystalBehaviour crystal5;
    public CrystalBehaviour crystal6;
    /// <summary>
    /// Start adds to this value rather than replacing it, so any value set in the inspector is kept
    /// as a base.
    /// </summary>
    public int maxHP;

    //variables for Levels
    #region levels 
    public enum Levels
    {
        /// <summary>
        /// Level1 is the default used for any scene not named in Awake. Level2 to Level4 come from
        /// the tutorial scenes and Level5 from the boss scene.
        /// </summary>
        Level1, 
        Level2,
        Level3,
        Level4, 
        Level5

    }

    [NonSerialized]
    public Levels currLevel = Levels.Level1;
    /// <summary>
    /// SpawnEnemies only acts when this is 0; nothing in this class changes it.
    /// </summary>
    [NonSerialized]
    public int currStage = 0;
    #endregion


    public PlayerController player;

    /// <summary>
    /// Counts enemies created through SpawnEnemies and NewSpawnEnemies. SpawnSwarm does not add to
    /// it.
    /// </summary>
    public int enemiesSpawned;
    /// <summary>
    /// Spawn cap that SpawnEnemies sets per level (60, 10, 25, 25 or 44). Until then it holds the
    /// inspector value.
    /// </summary>
    public int totaleSpawned;
    
    /// <summary>
    /// Static count that other code can read. Start seeds it from totaleSpawned, and Levels 3 to 5
    /// reset it to 0 when their first wave spawns.
    /// </summary>
    public static int enemiesLeft;
    /// <summary>
    /// These lists are created in Start, so no spawning method may run before Start.
    /// </summary>
    private List<Enemy> enemies;
    private List<TutorialEnemies> t_enemies;
    private List<TutorialFly> ft_enemies;

    private List<TutorialFly> gt_enemies;

    private List<FlyingEnemy> f_enemies;
    private List<FlyingEnemy> g_enemies;

    /// <summary>
    /// Spawn code read by NewSpawnEnemies: X is the type index, Y selects the spawn case, and Z is
    /// the grid row of the first enemy placed.
    /// </summary>
    public static Vector3 isType;
    /// <summary>
    /// Nullable flag: only a value of true triggers a spawn, and null behaves like false. Update
    /// clears it once a cap is reached and before the spawn check, so a request made in the same
    /// frame is dropped.
    /// </summary>
    public static bool? checkToSpawn;

    /// <summary>
    /// Set per level when its first wave spawns. In Level3 Update also drives canGoDown from the
    /// player's plane.
    /// </summary>
    public static bool canGoUp;
    public static bool canGoDown;

    /// <summary>
    /// Raised by Update once tutorialEnemy reaches totaleSpawned, and lowered again when a tutorial
    /// wave starts.
    /// </summary>
    public static bool removeText;
    /// <summary>
    /// Counts tutorial enemies. It is reset by SpawnEnemies and increased by the tutorial codes in
    /// NewSpawnEnemies.
    /// </summary>
    public static int tutorialEnemy;
    
    public static bool finalPart;

    /// <summary>
    /// Destroy takes effect at the end of the frame, so on a duplicate the rest of Awake still
    /// runs.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(this.gameObject);
        }

        //intialize not needed variables
        canGoUp = false;
        canGoDown = false;

        removeText = false;
        finalPart = false;
        // currLevel is not serialized, so it is taken here from the loaded scene's name; any other
        // scene plays Level1.
        switch (SceneManager.GetActiveScene().name)
        {
            case "TutorialLevel1": currLevel = Levels.Level2; break;
            case "TutorialLevel2": currLevel = Levels.Level3; break;
            case "TutorialLevel3": currLevel = Levels.Level4; break;
            case "BossLevel": currLevel = Levels.Level5; break;
        }
        // The player is always created at the origin before any crystals.
        player = Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);

        //bottom line and top line crystals, will make changes if need more later
        if (currLevel == Levels.Level2 || currLevel == Levels.Level3)
        {
            // Level2 and Level3 turn off the player's spell component.
            player.GetComponent<PlayerSpell>().enabled = false;
        }
        if (currLevel == Levels.Level1 ||currLevel == Levels.Level4 || currLevel == Levels.Level5)
        {
            // Every crystal starts at the origin, and Update then slides it to its fixed target.
            crystal1 = Instantiate(crystalPrefab[0], new Vector3(0, 0), Quaternion.identity);
            crystal2 = Instantiate(crystalPrefab[1], new Vector3(0, 0), Quaternion.identity);
            crystal3 = Instantiate(crystalPrefab[2], new Vector3(0, 0), Quaternion.identity);
            crystal4 = Instantiate(crystalPrefab[3], new Vector3(0, 0), Quaternion.identity);
            crystal5 = Instantiate(crystalPrefab[4], new Vector3(0, 0), Quaternion.identity);
            crystal6 = Instantiate(crystalPrefab[5], new Vector3(0, 0), Quaternion.identity);

        }
        if (currLevel == Levels.Level2)
        {
            crystal1 = Instantiate(crystalPrefab[0], new Vector3(0, 0), Quaternion.identity);
            crystal2 = Instantiate(crystalPrefab[1], new Vector3(0, 0), Quaternion.identity);
        }
        if(currLevel == Levels.Level3)
        {
            crystal1 = Instantiate(crystalPrefab[0], new Vector3(0, 0), Quaternion.identity);
            crystal2 = Instantiate(crystalPrefab[1], new Vector3(0, 0), Quaternion.identity);

            crystal3 = Instantiate(crystalPrefab[2], new Vector3(0, 0), Quaternion.identity);
            crystal4 = Instantiate(crystalPrefab[3], new Vector3(0, 0), Quaternion.identity);
        }

    }
    /// <summary>
    /// Start creates the enemy lists that every spawning method depends on, and seeds enemiesLeft
    /// and maxHP.
    /// </summary>
    void Start()
    {
        enemies = new List<Enemy>();
        f_enemies = new List<FlyingEnemy>();
        g_enemies = new List<FlyingEnemy>();
        t_enemies = new List<TutorialEnemies>();
        ft_enemies = new List<TutorialFly>();

        gt_enemies = new List<TutorialFly>();

        // Here totaleSpawned still holds the inspector value, since SpawnEnemies sets it later.
        enemiesLeft = totaleSpawned;

        // maxHP is the sum of the crystals' HP. With 6 prefabs of 25, maxHP = 150.
        for (int i = 0; i < crystalPrefab.Length; i++)
        {
            maxHP += crystalPrefab[i].crystalHP;
        }
    }
    
    /// <summary>
    /// Order each frame: move crystals, run the opening wave, apply the caps, place the hitbox,
    /// handle a pending spawn request, and finally set Level3's plane rule.
    /// </summary>
    void Update()
    {
        
        // Moves crystals at 2.5 units per second. At 60 fps that is about 0.042 units per frame,
        // so crystal3 travels from the origin to (-2, 12.5, -1), a distance of about 12.7, in
        // roughly 5.1 seconds.
        float crystalStep = 2.5f * Time.deltaTime;
        #region crystal movement
        //level stuff update
        if (currLevel == Levels.Level1 || currLevel == Levels.Level4 || currLevel == Levels.Level5)
        {
            // Targets: crystal1 and crystal2 sit either side of the middle row, crystals 3 and 4
            // sit at Y 12.5, and crystals 5 and 6 sit at Y -12.5, all at Z -1.
            crystal1.transform.position = Vector3.MoveTowards(crystal1.transform.position, new Vector3(-2, 0, -1), crystalStep);
            crystal2.transform.position = Vector3.MoveTowards(crystal2.transform.position, new Vector3(2, 0, -1), crystalStep);
            crystal3.transform.position = Vector3.MoveTowards(crystal3.transform.position, new Vector3(-2, 12.5f, -1), crystalStep);
            crystal4.transform.position = Vector3.MoveTowards(crystal4.transform.position, new Vector3(2, 12.5f, -1), crystalStep);
            crystal5.transform.position = Vector3.MoveTowards(crystal5.transform.position, new Vector3(-2, -12.5f, -1), crystalStep);
            crystal6.transform.position = Vector3.MoveTowards(crystal6.transform.position, new Vector3(2, -12.5f, -1), crystalStep);
        }
        if (currLevel == Levels.Level2 || currLevel == Levels.Level3)
        {
            crystal1.transform.position = Vector3.MoveTowards(crystal1.transform.position, new Vector3(-2, 0, -1), crystalStep);
            crystal2.transform.position = Vector3.MoveTowards(crystal2.transform.position, new Vector3(2, 0, -1), crystalStep);
        }
        // Level3 also has crystal3 and crystal4, so it runs the block above and this one.
        if (currLevel == Levels.Level3)
        {
            crystal3.transform.position = Vector3.MoveTowards(crystal3.transform.position, new Vector3(-2, 12.5f, -1), crystalStep);
            crystal4.transform.position = Vector3.MoveTowards(crystal4.transform.position, new Vector3(2, 12.5f, -1), crystalStep);
        }
        #endregion
        // startNow is a one-shot trigger: clearing it right after spawning keeps the opening wave
        // from repeating.
        if (PreStartAnimation.startNow)
        {
            SpawnEnemies();
            PreStartAnimation.startNow = false;
        }

        // Either counter reaching totaleSpawned blocks further spawn requests.
        if (enemiesSpawned >= totaleSpawned)
        {
            checkToSpawn = false;
        }
        if(tutorialEnemy >= totaleSpawned)
        {
            checkToSpawn = false;
        }
        // Logs tutorialEnemy, totaleSpawned, enemiesSpawned and enemiesLeft every frame.
        Debug.Log(tutorialEnemy + "_" + totaleSpawned + "_" + enemiesSpawned + "_" + enemiesLeft);
        if(tutorialEnemy >= totaleSpawned)
        {
            removeText = true;
            checkToSpawn = false;
        }

        // Runs before the spawn check, so the hitbox follows facing changes even on frames that
        // spawn.
        SpawnHitBox();

        if (checkToSpawn == true)
        {
            NewSpawnEnemies();
            checkToSpawn = false;
        }

        // In Level3, moving down is allowed only while the player is on plane 0.
        if (currLevel == Levels.Level3)
        {
            if (PlayerController.planeType == 0)
            {
                canGoDown = true;
            }
            else
            {
                canGoDown = false;
            }
        }

    }

    /// <summary>
    /// Maps the player's facing and plane to grid cell [column, row]: column 2 for facing right and
    /// 0 for facing left, with the row equal to planeType. If both facing flags or neither are set,
    /// or planeType is outside 0 to 2, no branch matches and the hitbox stays put.
    /// </summary>
    void SpawnHitBox()
    {
        //Vector3(2, 1) right side of grid, Vector3(0, 1) left side of grid
        if (Character.faceRight && !Character.faceLeft && PlayerController.planeType == 1)
        {
            hitbox.transform.position = GridController.grids[2,1].transform.position;
        }
        if (Character.faceLeft && !Character.faceRight && PlayerController.planeType == 1)
        {
            hitbox.transform.position = GridController.grids[0, 1].transform.position;

        }
        //Vector3(2, 0) right side of top grid, Vector3(0, 0) left side of top grid
        if (Character.faceRight && !Character.faceLeft && PlayerController.planeType == 0)
        {
            hitbox.transform.position = GridController.grids[2, 0].transform.position;
        }
        if (Character.faceLeft && !Character.faceRight && PlayerController.planeType == 0)
        {
            hitbox.transform.position = GridController.grids[0, 0].transform.position;

        }
        //Vector3(2, 2) right side of bottom grid, Vector3(0, 2) left side of bottom grid
        if (Character.faceRight && !Character.faceLeft && PlayerController.planeType == 2)
        {
            hitbox.transform.position = GridController.grids[2, 2].transform.position;
        }
        if (Character.faceLeft && !Character.faceRight && PlayerController.planeType == 2)
        {
            hitbox.transform.position = GridController.grids[0, 2].transform.position;

        }
    }

    /// <summary>
    /// Tests the code against every case in turn without else. Because each code vector is
    /// distinct, at most one case matches a request. Tutorial codes are honoured in any level,
    /// while the level-enemy codes only work in Level1 or in Level5 while the boss allows spawning.
    /// </summary>
    void NewSpawnEnemies()
    {
        #region spawn my guys
        //tutorial dummy stuff
        if (isType == new Vector3(TUTORIAL_DUMMY, 3, 1))
        {
            // Tutorial spawns raise both tutorialEnemy and enemiesSpawned, so either cap can end a
            // tutorial.
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_DUMMY, 4, 1))
        {
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_DUMMY, 5, 1))
        {
            // Code (0, 5, 1) places a dummy on each side and counts 2.
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 2;
            enemiesSpawned += 2;
        }
        if (isType == new Vector3(TUTORIAL_DUMMY, 6, 1))
        {
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_DUMMY, 7, 1))
        {
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;

        }
        //Tutorial fly
        if (isType == new Vector3(TUTORIAL_FLY, 6, 0))
        {
            // Tutorial flies use the top row, grid row 0.
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;

        }
        if (isType == new Vector3(TUTORIAL_FLY, 7, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;

        }
        if (isType == new Vector3(TUTORIAL_FLY, 8, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
            tutorialEnemy += 2;
            enemiesSpawned +=2;

        }
        if (isType == new Vector3(TUTORIAL_FLY, 9, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
            // Code (0, 9, 0) places one fly on the top right and two middle-row dummies, counting
            // 3. Code (0, 10, 0) does the same with the fly on the left.
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 3;
            enemiesSpawned += 3;

        }
        if (isType == new Vector3(TUTORIAL_FLY, 10, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 3;
            enemiesSpawned += 3;
        }
        //level 1
        if (currLevel == Levels.Level1)
        {
            //ground_spider
            if (isType == new Vector3(GROUND_SPIDER, 0, 1))
            {
                // Y 0 spawns on the left column and Y 2 on the right, in the row given by Z.
                enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[0, 1].transform.position, Quaternion.identity));
                // This holds the spider just spawned, the last in the list.
                ground_left = enemies[enemies.Count - 1];
                enemiesSpawned += 1;
            }
            if (isType == new Vector3(GROUND_SPIDER, 2, 1))
            {
                // A spider spawned on the right does not update ground_right or ground_left.
                enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[2, 1].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            //flying_eyeball
            if (isType == new Vector3(FLYING_EYEBALL, 0, 0))
            {
                f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[0, 0].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            if (isType == new Vector3(FLYING_EYEBALL, 2, 0))
            {
                f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[2, 0].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }

            //caterpiller
            if (isType == new Vector3(GROUND_CATERPILLAR, 0, 2))
            {
                // Caterpillars come from f_enemyPrefab at index 1 and are kept in g_enemies with
                // the other bottom-row enemies.
                g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[0, 2].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            if (isType == new Vector3(GROUND_CATERPILLAR, 2, 2))
            {
                g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[2, 2].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
        }
        
        // Codes with Y 94 to 99 each place one tutorial enemy on a fixed side, whatever the level.
        if(isType == new Vector3(TUTORIAL_DUMMY, 99, 1))
        {
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_DUMMY, 98, 1))
        {
            t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_FLY, 97, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_FLY, 96, 0))
        {
            ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_UG, 95, 2))
        {
            // The bottom-row tutorial enemy is ft_enemyPrefab at index 1, kept in gt_enemies.
            gt_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_UG], GridController.grids[0, 2].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        if (isType == new Vector3(TUTORIAL_UG, 94, 2))
        {
            gt_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_UG], GridController.grids[2, 2].transform.position, Quaternion.identity));
            tutorialEnemy += 1;
            enemiesSpawned += 1;
        }
        //level 5
        if (currLevel == Levels.Level5 && !BossManager.stopSpawning)
        {
            //ground_spider
            if (isType == new Vector3(GROUND_SPIDER, 0, 1))
            {
                // The same codes as Level1, but skipped while BossManager.stopSpawning is set.
                enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[0, 1].transform.position, Quaternion.identity));
                ground_left = enemies[enemies.Count - 1];

                enemiesSpawned += 1;
            }
            if (isType == new Vector3(GROUND_SPIDER, 2, 1))
            {
                enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[2, 1].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            //flying_eyeball
            if (isType == new Vector3(FLYING_EYEBALL, 0, 0))
            {
                f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[0, 0].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            if (isType == new Vector3(FLYING_EYEBALL, 2, 0))
            {
                f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[2, 0].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }

            //caterpiller
            if (isType == new Vector3(GROUND_CATERPILLAR, 0, 2))
            {
                g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[0, 2].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
            if (isType == new Vector3(GROUND_CATERPILLAR, 2, 2))
            {
                g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[2, 2].transform.position, Quaternion.identity));
                enemiesSpawned += 1;

            }
        }
            #endregion
    }
    /// <summary>
    /// Places one enemy on each edge cell of all three rows, six in total, without touching
    /// enemiesSpawned or the caps. It then clears BossManager.instance.resetSwarm.
    /// </summary>
    public void SpawnSwarm()
    {
        enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[0, 1].transform.position, Quaternion.identity));
        enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[2, 1].transform.position, Quaternion.identity));
        f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[0, 0].transform.position, Quaternion.identity));
        f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[2, 0].transform.position, Quaternion.identity));
        g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[0, 2].transform.position, Quaternion.identity));
        g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[2, 2].transform.position, Quaternion.identity));
        BossManager.instance.resetSwarm = false;
    }
    #region spawn stuff
    /// <summary>
    /// Spawns the opening wave for the current level; only stage 0 does anything, so other stages
    /// leave the lists empty.
    /// </summary>
    void SpawnEnemies()
    {
        #region level1
        switch (currLevel)
        {
            case Levels.Level1:
                switch (currStage)
                {
                    case 0:
                        // Level1 places six enemies, one per edge cell, and starts enemiesSpawned
                        // at 6 out of a cap of 60.
                        totaleSpawned = 60;
                        canGoUp = true;
                        canGoDown = true;

                        enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[0, 1].transform.position, Quaternion.identity));
                        enemies.Add(Instantiate(enemyPrefab[GROUND_SPIDER], GridController.grids[2, 1].transform.position, Quaternion.identity));

                        f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[0, 0].transform.position, Quaternion.identity));
                        f_enemies.Add(Instantiate(f_enemyPrefab[FLYING_EYEBALL], GridController.grids[2, 0].transform.position, Quaternion.identity));

                        g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[0, 2].transform.position, Quaternion.identity));
                        g_enemies.Add(Instantiate(f_enemyPrefab[GROUND_CATERPILLAR], GridController.grids[2, 2].transform.position, Quaternion.identity));
                        enemiesSpawned = 6;
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
                break;
            case Levels.Level2:
                switch (currStage)
                {
                    case 0:
                        canGoUp = false;
                        canGoDown = false;
                        removeText = false;
                        // Level2 places a single dummy on the right, counted in tutorialEnemy
                        // only, so enemiesSpawned keeps its previous value.
                        totaleSpawned = 10;                        
                        tutorialEnemy = 0;

                        //tutorial dummy
                        t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
                        tutorialEnemy += 1;
                        
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
                break;
            case Levels.Level3:
                switch (currStage)
                {
                    case 0:
                        //tut dummys
                        tutorialEnemy = 0;
                        canGoUp = false;
                        canGoDown = false;
                        removeText = false;
                        totaleSpawned = 25;
                        t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
                        t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));
                        // Levels 3, 4 and 5 set enemiesLeft to 0. Code elsewhere reading this
                        // static sees these values, not the Start value.
                        enemiesLeft = 0;
                        enemiesSpawned = 2;
                        tutorialEnemy = 2;
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
                break;

            case Levels.Level4:
                switch (currStage)
                {
                    case 0:
                        tutorialEnemy = 0;
                        canGoUp = true;
                        canGoDown = true;
                        removeText = false;

                        // Level4 places a dummy, a fly and a bottom-row tutorial enemy on each
                        // side, so both counters start at 6 out of a cap of 25.
                        totaleSpawned = 25;

                        //ground dummy
                        t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
                        t_enemies.Add(Instantiate(t_enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));

                        //flying fly
                        ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
                        ft_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
                        //UG except flying
                        gt_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_UG], GridController.grids[2, 2].transform.position, Quaternion.identity));
                        gt_enemies.Add(Instantiate(ft_enemyPrefab[TUTORIAL_UG], GridController.grids[0, 2].transform.position, Quaternion.identity));

                        enemiesLeft = 0;
                        enemiesSpawned = 6;
                        tutorialEnemy = 6;
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    default:
                        break;
                }
                break;
            case Levels.Level5:
                switch (currStage)
                {
                    case 0:
                        canGoUp = true;
                        canGoDown = true;
                        // The tutorial constants here equal 0, 0 and 1, so these are
                        // enemyPrefab[0], f_enemyPrefab[0] and f_enemyPrefab[1], the same prefabs
                        // Level1 uses for spiders, eyeballs and caterpillars. Six spawn, against a
                        // cap of 44.
                        totaleSpawned = 44;
                        //ground
                        enemies.Add(Instantiate(enemyPrefab[TUTORIAL_DUMMY], GridController.grids[2, 1].transform.position, Quaternion.identity));
                        enemies.Add(Instantiate(enemyPrefab[TUTORIAL_DUMMY], GridController.grids[0, 1].transform.position, Quaternion.identity));

                        //flying
                        f_enemies.Add(Instantiate(f_enemyPrefab[TUTORIAL_FLY], GridController.grids[2, 0].transform.position, Quaternion.identity));
                        f_enemies.Add(Instantiate(f_enemyPrefab[TUTORIAL_FLY], GridController.grids[0, 0].transform.position, Quaternion.identity));
                        //flying ugs
                        g_enemies.Add(Instantiate(f_enemyPrefab[TUTORIAL_UG], GridController.grids[2, 2].transform.position, Quaternion.identity));
                        g_enemies.Add(Instantiate(f_enemyPrefab[TUTORIAL_UG], GridController.grids[0, 2].transform.position, Quaternion.identity));

                        enemiesLeft = 0;
                        enemiesSpawned = 6;
                        break;
                    default:
                        break;
                }
                break;
        }
        #endregion



    }
    #endregion

}
