/*
 * Plays the BossLevel scene through the Play helper and checks how the boss fight unfolds. One
 * test traces the starting HP of 3000, twenty times the 150 that Gridlock starts with, and its
 * drain of one point at a time. The other test fights through the stages: it uses Play.Fight for
 * the regular enemies and BeatEggs for the BossAura eggs of stages 2, 4 and 6, and checks the
 * stage number, the spawn flag and where the eggs appear.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
    [Fact]
    public void TheBossLevelStartsWithTwentyTimesTheHpAndDrainsIt()
    {
        Play.Start("BossLevel");
        Play.Do("wait 0.02");
        Assert.Contains("HP: 3000", Play.Screen);
        // These checks pin the drain's timing: one point is gone by 5.12 s, no more by 6.82 s, and
        // the next by 7.32 s.
        Play.Do("wait 5.1");
        Assert.Equal(6, Play.Enemies().Count);
        Assert.Equal(2999, GameManager.instance.player.HP);
        Play.Do("wait 1.7");
        Assert.Equal(2999, GameManager.instance.player.HP);
        Play.Do("wait 0.5");
        Assert.Equal(2998, GameManager.instance.player.HP);
    }

    /// <summary>Beats the boss's eggs, and nothing else, while the stage lasts.</summary>
    static void BeatEggs(int stage)
    {
        // Each pass beats the egg if it still has a key pending, or else waits 0.01 s; the
        // 600-pass cap ends the loop if the stage never changes.
        for (int frame = 0; frame < 600 && BossManager.instance.stage == stage; frame++)
        {
            GameObject next = Play.Find("BossAura(Clone)");
            if (next != null && Play.NextKey(next.GetComponent<AttackButtons>()) != null) Play.Beat(next.GetComponent<AttackButtons>());
            else Play.Do("wait 0.01");
        }
        Play.Do("wait 0.1");
    }

    [Fact]
    public void SpawningStopsThenEggsComeThenASwarmOnToTheLastStage()
    {
        Play.Start("BossLevel");
        Play.Do("wait 4.9");
        Play.Fight(() => GameManager.enemiesLeft == -10, 60);
        Play.Do("wait 0.1");
        Assert.True(BossManager.stopSpawning);
        Play.Fight(() => GameManager.enemiesLeft == -15, 60);
        Play.Do("wait 0.1");
        Assert.Equal(2, BossManager.instance.stage);
        AttackButtons egg = Play.Find("BossAura(Clone)").GetComponent<AttackButtons>();
        Assert.Equal(-0.03f, egg.transform.position.y);
        Assert.NotNull(egg.btn[2]);

        Play.Do(Play.NextKey(egg));
        // Presses the right key, then a key that can't be next ('x' when 'b' is due, else 'b'),
        // which must reset the egg's progress.
        Play.Do(Play.NextKey(egg) == "b" ? "x" : "b");
        Assert.Equal(0, egg.checkDamagedNumber);

        Play.Beat(egg);
        Play.Do("wait 0.1");
        Assert.Equal(2, Play.Count("+ BossAura(Clone)"));
        // The enemy left from stage 1, beaten among the eggs, brings enemiesLeft to -20 by the swarm.
        Play.Beat(Play.Enemies().Find(e => e.name != "BossAura(Clone)" && Play.NextKey(e) != null));
        BeatEggs(2);
        Assert.Equal(5, Play.Count("+ BossAura(Clone)"));
        Assert.Null(Play.Find("BossAura(Clone)"));
        Assert.True(Play.Enemies().Count >= 6);
        Play.Fight(() => BossManager.instance.stage == 4, 60);
        Play.Do("wait 0.1");
        GameObject[] spots = BossManager.instance.spawnPos;
        Vector3 at = Play.Find("BossAura(Clone)").transform.position;
        Assert.Contains(at, new[] { spots[3].transform.position, spots[4].transform.position, spots[5].transform.position });
        BeatEggs(4);
        Play.Fight(() => GameManager.enemiesLeft == -40, 60);
        Play.Do("wait 0.1");
        Assert.Equal(6, BossManager.instance.stage);
        BeatEggs(6);
        Assert.Equal(7, BossManager.instance.stage);
        Assert.Null(Play.Find("birdHead(Clone)"));
    }
}
