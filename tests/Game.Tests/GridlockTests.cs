/*
 * Plays the Gridlock scene through the Play helper by pressing keys, clicking buttons and waiting,
 * then checks static game state, scene objects and the Screen text after each step. Most tests
 * begin with StartLevel, which waits out the countdown so that the six-enemy opening wave is
 * already in the three lanes. Static fields such as AttackButtons.comboNumber,
 * PlayerSpell.soulCount and PlayerController.planeType are read, or set directly, between steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GridlockTests
{
    static GameManager Manager { get { return GameManager.instance; } }

    static void StartLevel()
    {
        Play.Start("Gridlock");
        // At 4.7 s the countdown still shows and no enemy is out; by 4.9 s the opening wave is in
        // place.
        Play.Do("wait 4.9");
    }

    [Fact]
    public void CountdownThenTheOpeningWaveAndTheCrystalsInPlace()
    {
        Play.Start("Gridlock");
        Play.Do("wait 4.7");
        // Carriage returns are stripped, so the line-end check holds whichever newline the screen
        // text uses.
        Assert.Contains("Countdown: 5\n", Play.Screen.Replace("\r", ""));
        Assert.Contains("Countdown: GO!", Play.Screen);
        Assert.Empty(Play.Enemies());
        Play.Do("wait 0.2");
        Assert.Equal(6, Play.Enemies().Count);
        foreach (int lane in new[] { 0, 1, 2 })
        {
            Assert.Equal(3, Play.Enemy(lane, true).btn.Length);
            Assert.NotNull(Play.Enemy(lane, false));
        }
        Assert.Equal(new Vector3(-2, 0, -1), Manager.crystal1.transform.position);
        Play.Do("wait 0.2");
        Assert.Equal(new Vector3(2, -12.5f, -1), Manager.crystal6.transform.position);
        Assert.Contains("HP: 150", Play.Screen);
        Assert.Contains("Plane: Plane: Ground", Play.Screen);
    }

    [Fact]
    public void PlayerChangesLaneAtMostEveryThreeQuartersOfASecondAndTurns()
    {
        StartLevel();
        // The down comes at once after the up, inside the 0.75 s limit, so only the up counts: the
        // player is on Air, planeType is 0, and the up arrow is disabled.
        Play.Do("up", "down");
        Assert.Equal(0, PlayerController.planeType);
        Assert.Equal(GridController.grids[2, 0].transform.position, Manager.hitbox.transform.position);
        Assert.Contains("Plane: Plane: Air", Play.Screen);
        Assert.False(Play.Find("HUD").GetComponent<GUIController>().up.enabled);
        // Each down follows the last change by 0.8 s, past the limit, so both count, taking the
        // player from Air to Ground to Reverse (planeType 2); left then turns the character.
        Play.Do("up", "wait 0.8", "down", "wait 0.8", "down", "left", "wait 0.1");
        Assert.Equal(2, PlayerController.planeType);
        Assert.Contains("Plane: Plane: Reverse", Play.Screen);
        Assert.True(Character.faceLeft);
        Assert.Equal(GridController.grids[0, 2].transform.position, Manager.hitbox.transform.position);
        Assert.Equal(GridController.grids[1, 2].transform.position, Manager.player.transform.position);
    }

    [Fact]
    public void PromptsInOrderBeatAnEnemyAndAskForTheNextOnItsSide()
    {
        StartLevel();
        AttackButtons right = Play.Enemy(1, false);
        AttackButtons left = Play.Enemy(1, true);
        // The key pressed is 'x' when 'b' is due, else 'b', so it is always wrong and the left
        // enemy's progress stays 0.
        Play.Do(Play.NextKey(left) == "b" ? "x" : "b");
        Assert.Equal(0, left.checkDamagedNumber);
        Play.Beat(right);
        Play.Do("wait 0.1");
        // By now the beaten enemy may be destroyed or may only have lost its prompts, so either
        // case passes.
        Assert.True(right == null || right.btn[0] == null);
        Assert.Equal(new Vector3(GameManager.GROUND_SPIDER, 2, 1), GameManager.isType);
        // Seven spawned means one replacement followed the opening six, and Play.Enemy(1, false)
        // finds it on the beaten enemy's side.
        Assert.Equal(7, Manager.enemiesSpawned);
        Assert.NotNull(Play.Enemy(1, false));
        Assert.Contains("Combo: ", Play.Screen);
        Assert.Contains("Souls: 1", Play.Screen);
    }

    [Fact]
    public void AWrongKeyClearsTheEnemysProgressAndTheCombo()
    {
        StartLevel();
        AttackButtons right = Play.Enemy(1, false);
        Play.Do(Play.NextKey(right), Play.NextKey(right));
        Assert.Equal(2, right.checkDamagedNumber);
        Assert.Equal(2, AttackButtons.comboNumber);
        Play.Do(Play.NextKey(right) == "y" ? "x" : "y");
        Assert.Equal(0, right.checkDamagedNumber);
        Assert.Equal(0, AttackButtons.comboNumber);
    }

    [Fact]
    public void AllSixtyBeatenShowTheResultsAndNoMoreCome()
    {
        StartLevel();
        Play.Fight(() => GameManager.enemiesLeft == -60, 120);
        Play.Do("wait 0.1");
        Assert.Equal(60, Manager.enemiesSpawned);
        Assert.Empty(Play.Enemies().FindAll(e => Play.NextKey(e) != null));
        GUIController gui = Play.Find("HUD").GetComponent<GUIController>();
        Assert.True(gui.timeElapsed.enabled && gui.highCombo.enabled);
        Assert.Contains("Time: Time elapsed: ", Play.Screen);
        Assert.Contains("BestCombo: " + gui.highScore, Play.Screen);
    }

    [Fact]
    public void EnemiesAtTheCrystalsTakeAHitPointASecond()
    {
        StartLevel();
        // No DANGER! shows at 11 s, but by 19 s one does, and HP and a crystal's HP have dropped.
        Play.Do("wait 11");
        Assert.DoesNotContain("DANGER!", Play.Screen);
        Play.Do("wait 8");
        Assert.Contains("Timer(Clone): DANGER!", Play.Screen);
        int hp = Manager.player.HP;
        Assert.True(hp < 150);
        Assert.Contains("HP: " + hp, Play.Screen);
        Assert.True(Manager.crystal1.crystalHP < 25 || Manager.crystal2.crystalHP < 25);
    }

    [Fact]
    public void TheShieldBlocksTheNextAttackAndDrops()
    {
        StartLevel();
        Play.Do("click Shield", "wait 0.1");
        Assert.True(AbilityShield.isShieldUp);
        Assert.Contains("+ shield(Clone)", Play.Screen);
        // Waits in 0.01 s steps, at most 1200 of them (12 s), for an attack to use up the shield.
        for (int frame = 0; frame < 1200 && AbilityShield.isShieldUp; frame++) Play.Do("wait 0.01");
        Assert.False(AbilityShield.isShieldUp);
        Play.Do("wait 1.1");
        Assert.Contains("- shield(Clone)", Play.Screen);
        // HP is still full, so the attack that dropped the shield did no harm; a second later a
        // hit lands.
        Assert.Equal(150, Manager.player.HP);
        Play.Do("wait 1");
        Assert.True(Manager.player.HP < 150);
    }

    [Fact]
    public void SoulsCastTheSpellTheirCountGives()
    {
        StartLevel();
        Text spell = Play.Find("spellTxt").GetComponent<Text>();
        Play.Do("space");
        Assert.Equal("", spell.text);
        string[] names = { "HORIZONTAL FREEZE", "VERTICAL FREEZE", "CARDINAL FREEZE", "EXPLOSION" };
        string[] widened = { "-W-", "W-W", "WWW", "---" };
        for (int tier = 0; tier < 4; tier++)
        {
            // Sets 3, 5, 7 and 9 souls in turn; for example, tier 2 sets 7 souls and expects
            // CARDINAL FREEZE with all three lane colliders 12 wide.
            PlayerSpell.soulCount = 2 * tier + 3;
            Play.Do("space");
            Assert.Equal(names[tier], spell.text);
            Assert.Equal(0, PlayerSpell.soulCount);
            string boxes = "";
            foreach (string lane in new[] { "top", "middle", "bottom" })
                boxes += Play.Find(lane).GetComponent<BoxCollider2D>().size.x == 12 ? "W" : "-";
            Assert.Equal(widened[tier], boxes);
            // Waits out the five-second effect so that the next tier starts from normal colliders.
            Play.Do("wait 5.1");
        }
        Assert.Equal(2, Play.Enemy(0, true).checkDamagedNumber);
        Assert.Null(Play.Find("explo(Clone)"));
        // A freeze after the explosion keeps its text a while and its five seconds.
        PlayerSpell.soulCount = 2;
        Play.Do("space", "wait 0.5");
        Assert.Equal(names[0], spell.text);
        Play.Do("wait 4");
        Assert.Equal(12, Play.Find("middle").GetComponent<BoxCollider2D>().size.x);
    }

    [Fact]
    public void AFreezeStopsTheEnemiesInItsLaneForFiveSeconds()
    {
        StartLevel();
        Play.Do("wait 9");
        PlayerSpell.soulCount = 2;
        Play.Do("space", "wait 4");
        AttackButtons right = Play.Enemy(1, false);
        // Read 4 s after the cast, inside the freeze; 2 s later, past its five seconds, the same
        // enemy has moved left.
        float x = right.transform.position.x;
        Assert.InRange(x, 2.5f, 6.5f);
        Assert.Equal(x, Play.Enemy(1, false).transform.position.x);
        Play.Do("wait 2");
        Assert.True(right.transform.position.x < x);
    }

    [Fact]
    public void FrozenEnemiesStopAttackingWhileTheOtherLanesAttack()
    {
        StartLevel();
        Play.Do("wait 17", "up");
        PlayerSpell.soulCount = 2;
        // The player moved up first, so the two-soul freeze lands on lane 0: both of its enemies
        // keep showing INCOMING! at 0.1 s and 1.1 s, while lane 2's left enemy shows DANGER!.
        Play.Do("space");
        foreach (string wait in new[] { "wait 0.1", "wait 1" })
        {
            Play.Do(wait);
            foreach (bool left in new[] { true, false })
                Assert.Equal("INCOMING!", Play.Enemy(0, left).GetComponent<SkyUGAttack>().tmpTimer.text);
            Assert.Equal("DANGER!", Play.Enemy(2, true).GetComponent<SkyUGAttack>().tmpTimer.text);
        }
    }

    [Fact]
    public void EscapePausesAndTheMenuQuitsToTheMainMenu()
    {
        StartLevel();
        Vector3 before = Play.Enemy(1, false).transform.position;
        Play.Do("escape", "wait 1");
        Assert.True(PlayerController.isPaused);
        Assert.Equal(before, Play.Enemy(1, false).transform.position);
        // Escape from the How screen returns to the pause panel, and only the next escape resumes
        // play.
        Play.Do("click How", "escape");
        Assert.NotNull(Play.Find("PausePanel"));
        Play.Do("escape");
        Assert.False(PlayerController.isPaused);
        Assert.Null(Play.Find("PauseMenu"));
        Play.Beat(Play.Enemy(1, false));
        Play.Beat(Play.Enemy(1, true));
        // Two beaten enemies give 2 souls; pressed while paused, space casts nothing and keeps the
        // souls.
        Play.Do("escape", "space");
        Assert.Equal(2, PlayerSpell.soulCount);
        Assert.Equal("2", Play.Find("Souls").GetComponent<Text>().text);
        Assert.Equal("", Play.Find("spellTxt").GetComponent<Text>().text);
        Play.Do("click Quit", "click Yes");
        Assert.Equal("MainMenu", Play.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void F1TogglesSlowMotion()
    {
        StartLevel();
        AttackButtons ground = Play.Enemy(1, false), sky = Play.Enemy(0, false);
        float groundX = ground.transform.position.x, skyX = sky.transform.position.x;
        Play.Do("wait 1");
        float groundStep = groundX - ground.transform.position.x, skyStep = skyX - sky.transform.position.x;
        Play.Do("f1");
        Assert.Equal(0.7f, Time.timeScale);
        groundX = ground.transform.position.x;
        skyX = sky.transform.position.x;
        Play.Do("wait 1");
        // At timeScale 0.7 the same second covers 0.7 of the normal step, checked to three
        // decimals; for example, a 2.0 step becomes 1.4.
        Assert.Equal(0.7f * groundStep, groundX - ground.transform.position.x, 3);
        Assert.Equal(0.7f * skyStep, skyX - sky.transform.position.x, 3);
        Play.Do("f1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EffectsRemoveThemselvesAndTheCameraFollowsTheLane()
    {
        StartLevel();
        Play.Beat(Play.Enemy(1, false));
        Assert.NotNull(Play.Find("burst(Clone)"));
        // The shake is still running right after the beat and is done by 0.3 s, when the soul
        // effect is gone too; the burst outlasts that but not 1.3 s.
        Assert.False(ScreenShake.checkDone);
        Play.Do("wait 0.3");
        Assert.Null(Play.Find("soul(Clone)"));
        Assert.True(ScreenShake.checkDone);
        Play.Do("wait 1");
        Assert.Null(Play.Find("burst(Clone)"));
        Play.Do("up", "wait 1");
        // After the move up, the camera has followed to a height between 11 and 13.
        Assert.InRange(Camera.main.transform.position.y, 11, 13);
    }
}
