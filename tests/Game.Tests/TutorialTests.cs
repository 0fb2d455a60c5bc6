/*
 * Plays the tutorial levels through Play, using Beat and Fight to steer the player and checking
 * the GameManager, PlayerController and PlayerSpell statics and the screen text. Each test begins
 * with Play.Start, which first restores those static fields, so tests do not see each other's
 * values.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void EachSceneGivesItsLevel()
    {
        // Each scene's index is cast to GameManager.Levels, so this order must match that enum:
        // index 1, TutorialLevel1, must give value 1.
        string[] scenes = { "Gridlock", "TutorialLevel1", "TutorialLevel2", "TutorialLevel3", "BossLevel" };
        for (int i = 0; i < scenes.Length; i++)
        {
            Play.Start(scenes[i]);
            Assert.Equal((GameManager.Levels)i, GameManager.instance.currLevel);
        }
    }

    [Fact]
    public void TutorialOneTeachesOneButtonDummiesHintByHint()
    {
        Play.Start("MainMenu");
        Play.Do("click Start", "wait 4.9");
        // Counting only after "scene TutorialLevel1" leaves out anything spawned while in the
        // menu.
        Assert.Equal(2, Play.Count("+ Crystal(Clone)", "scene TutorialLevel1"));
        AttackButtons first = Assert.Single(Play.Enemies());
        Assert.True(first.transform.position.x > 0);
        Assert.Null(first.btn[1]);
        string[] hints =
        {
            "Help: Welcome to your training, Protect the Crystal!",
            "Help: Match the button to the enemy to defeat it!",
            "Help: Watch out! They're coming from the other side! Try pressing left!",
            "Help: Now let's see if you can handle them coming at both sides!",
        };
        Play.Beat(first);
        Play.Do("wait 0.1");
        // The next dummy comes on the right side of the ground lane, with none yet on the left.
        Assert.True(Play.Enemy(1, false) != null && Play.Enemy(1, true) == null);
        Play.Fight(() => GameManager.tutorialEnemy > 4, 30);
        Play.Do("wait 0.1");
        int at = 0;
        // Each hint is searched for from where the last one was found and must lie past it, so the
        // four hints must appear in this order.
        foreach (string hint in hints)
        {
            Assert.True(Play.Screen.IndexOf(hint, at) > at, hint);
            at = Play.Screen.IndexOf(hint, at);
        }
        Play.Fight(() => GameManager.enemiesLeft == -10, 60);
        Play.Do("wait 6");
        Assert.Null(Play.Find("HelpPanel"));
        Assert.True(Play.Find("HUD").GetComponent<GUIController>().highCombo.enabled);
        Assert.DoesNotContain("Souls: 1", Play.Screen);
        Assert.Null(Play.Find("soul(Clone)"));

        // There is no Play.Start here, so going back through escape, Quit and Yes must itself
        // reset the tutorial to its first dummy and its help panel.
        Play.Do("escape", "click Quit", "click Yes", "click Start", "wait 4.9");
        Assert.Equal(1, GameManager.tutorialEnemy);
        Assert.Single(Play.Enemies());
        Assert.NotNull(Play.Find("HelpPanel"));
    }

    [Fact]
    public void AnExplosionCastInTheMainLevelBeatsTheFirstOneButtonDummy()
    {
        Play.Start("Gridlock");
        Play.Do("wait 1");
        PlayerSpell.soulCount = 8;
        // The spell is cast in Gridlock just before quitting; the checks then show that it has
        // ended and that the tutorial's count has moved to -1.
        Play.Do("space", "escape", "click Quit", "click Yes", "click Start", "wait 5");
        Assert.False(PlayerSpell.isExplode);
        Assert.Equal(-1, GameManager.enemiesLeft);
    }

    [Fact]
    public void TutorialTwoOpensTheSkyAfterFiveTwoButtonDummies()
    {
        Play.Start("TutorialLevel2");
        Play.Do("wait 4.9");
        Assert.Equal(4, Play.Count("+ Crystal(Clone)"));
        AttackButtons right = Play.Enemy(1, false);
        Assert.NotNull(Play.Enemy(1, true));
        Assert.True(right.btn[1] != null && right.btn[2] == null);
        Assert.Null(Play.Find("UpArrow"));
        // Even after up, the player stays on plane 1, the ground lane, because the sky is not open
        // yet.
        Play.Do("up");
        Assert.Equal(1, PlayerController.planeType);
        Play.Fight(() => GameManager.tutorialEnemy >= 5, 30);
        Play.Do("wait 0.1");
        Assert.NotNull(Play.Find("UpArrow"));
        Assert.Contains("Help: Oh it looks like there's something above? Try pressing up!", Play.Screen);
        // Fight climbs to plane 0 only when it turns toward an enemy in the sky, so this waits for
        // the first flyer.
        Play.Fight(() => PlayerController.planeType == 0, 10);
        Assert.Contains("Plane: Plane: Air", Play.Screen);
        Assert.Contains("+ TutorialFly(Clone)", Play.Screen);
        Assert.Equal(0, PlayerSpell.soulCount);
        Assert.DoesNotContain("Souls: 1", Play.Screen);
        Play.Fight(() => GameManager.enemiesLeft == -25, 60);
        Play.Do("wait 10");
        // Ground and flying dummies spawned together must total 25.
        Assert.Equal(25, Play.Count("+ TutorialE(Clone)") + Play.Count("+ TutorialFly(Clone)"));
        Assert.True(Play.Find("HUD").GetComponent<GUIController>().highCombo.enabled);
    }

    [Fact]
    public void TutorialThreeSendsEveryLaneAndLetsSpellsBeCast()
    {
        Play.Start("TutorialLevel3");
        Play.Do("wait 4.9");
        Assert.Equal(6, Play.Count("+ Crystal(Clone)"));
        foreach (int lane in new[] { 0, 1, 2 })
            foreach (bool left in new[] { true, false })
                Assert.NotNull(Play.Enemy(lane, left).btn[2]);
        Assert.Contains("Help: For the final test, the enemies will come from all sides!", Play.Screen);
        Play.Fight(() => GameManager.tutorialEnemy >= 12, 60);
        Play.Do("wait 0.5");
        Assert.Contains("Help: Press A to activate the spells!", Play.Screen);
        Assert.True(PlayerSpell.soulCount >= 2);
        Assert.NotNull(Play.Find("HelpPanel"));
        // space is the key pressed for the hint's A, and casting uses up every soul.
        Play.Do("space");
        Assert.Contains("spellTxt: ", Play.Screen);
        Assert.Equal(0, PlayerSpell.soulCount);
        Play.Do("wait 0.1");
        Assert.Null(Play.Find("HelpPanel"));
    }
}
