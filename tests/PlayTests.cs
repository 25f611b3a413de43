/*
 * Exercises gameplay. Each fact picks a mode and level with Play, which loads GamePlay as level
 * selection leaves it, then moves the player, sends damage or events and waits. It checks health,
 * spawned objects, timers, saved unlocks and UI text. Count tallies every active object with a
 * name, where Shown only asks whether one is found. Handlers added to the static _EventManager
 * events are removed in finally blocks so they stop counting once the test ends.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class PlayTests : HostTest
{
    static int Count(string name) => Engine.objects.Count(o => o.name == name && o.activeInHierarchy);

    static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void EachLevelSetsItsHealthKillTargetTimeStartAndAnimals()
    {
        // These arrays are indexed by level minus one and hold the kill target and the challenge
        // time in seconds. Levels 1 and 2 give 300 hit points and the rest give 200. The player
        // starts 100 units further along x per level, so level 3 puts him at x 200.
        int[] targets = { 4, 7, 8, 11, 12, 13, 15, 18, 20, 15 };
        float[] times = { 120, 300, 320, 400, 400, 420, 430, 440, 450, 400 };
        for (int level = 1; level <= 10; level++)
        {
            Play(0, level);
            Assert.Equal(level <= 2 ? 300f : 200f, HitPoints);
            Assert.Equal(targets[level - 1], _Constants.totalEnemies);
            Assert.Equal(times[level - 1], Get<TimeManager>("GameController").levelTime);
            Assert.Equal((level - 1) * 100f, Position("FPS Player").x);
            Assert.True(Shown("Animals" + level));
            Assert.Equal(1, Engine.objects.Count(o => o.name.StartsWith("Animals") && o.activeInHierarchy));
            Assert.False(Shown("TimerPanel"));
        }
    }

    [Fact]
    public void ClassicSpawningStartsTwoEnemiesAndAddsOnePerRequestUpToTheKillTarget()
    {
        Play(0, 1);
        Assert.Equal(2, Count("Fox(Clone)"));
        // The first fox stands 4 units short on x of the second child of the first base enemy.
        Assert.Equal(Get<EnemySpawning>("GameController").LevelBaseEnemies[0].transform.GetChild(1).position, Position("Fox(Clone)") + new Vector3(4f, 0f, 0f));
        for (int i = 0; i < 3; i++)
        {
            _Constants.regenerateEnemy = true;
            Run("wait 0.02");
        }
        // Two foxes plus three requests would make five, but level 1's target of 4 caps the count.
        Assert.Equal(4, Count("Fox(Clone)"));
    }

    [Fact]
    public void TheChallengeTimerCountsDownAndFailsTheLevelOnceWhenTimeIsUp()
    {
        int failures = 0;
        Action count = () => failures++;
        Play(1, 1);
        _EventManager.GameFailed += count;
        try
        {
            // Level 1's 120 seconds read as 2:00; after 60 seconds the timer shows 0 : 59, and 121
            // seconds in all fail the level once.
            Assert.Equal("2:00 min.", Get<Text>("Objective").text);
            Run("wait 60");
            Assert.Equal("0 : 59", Get<Text>("Timer").text);
            Run("wait 61");
            Assert.Equal(1, failures);
            Assert.True(Shown("LevelFailed"));
            // The scale is set back to 1 so that the last wait really advances time; a second
            // failure would then show in the count.
            Time.timeScale = 1f;
            Run("wait 1");
            Assert.Equal(1, failures);
        }
        finally
        {
            _EventManager.GameFailed -= count;
        }
    }

    [Fact]
    public void AnAttackerChasesAndBitesThePlayerEveryFewSecondsUntilHeLeaves()
    {
        Play(0, 1);
        // At z 14 the wolf follows without attacking yet; about three seconds later the first bite
        // takes 10, so 300 drops to 290, then 280 after three more seconds.
        Run("move \"FPS Player\" 0 1 14\nwait 0.1");
        var wolf = Get<AnimalAiCollider>("Wolf");
        Assert.True(wolf.follow && !wolf.attack);
        Assert.True(Shown("Alert"));
        Run("wait 3.1");
        Assert.True(wolf.attack);
        Assert.Equal(290f, HitPoints);
        Run("wait 3");
        Assert.Equal(280f, HitPoints);
        Run("move \"FPS Player\" 0 1 -30\nwait 0.1");
        Assert.False(wolf.follow || wolf.attack);
        // back long after the last bite: one bite, not one each step to catch up
        Run("wait 10\nmove \"FPS Player\" 0 1 14\nwait 0.5");
        // After ten seconds away, half a second back costs exactly one bite: 280 becomes 270.
        Assert.Equal(270f, HitPoints);
    }

    [Fact]
    public void AnAnimalThatDoesNotAttackRunsAndSteersOffANoHitMark()
    {
        Play(0, 1);
        Assert.Equal("Deer idle", Get<Animation>("Deer").playing);
        // With the player at x -14, the deer switches from idle to run, passes z 0.5 and turns by
        // 5 to 20 degrees.
        Run("move \"FPS Player\" -14 1 0\nwait 0.2");
        Assert.Equal("Deer run", Get<Animation>("Deer").playing);
        Assert.True(Position("Deer").z > 0.5f);
        Assert.InRange(GameObject.Find("Deer").transform.localEulerAngles.y, 5f, 20f);
    }

    [Fact]
    public void AShotAnimalChasesThePlayerAndADeadOneStops()
    {
        Play(0, 1);
        // A 40-point hit sets the deer running at the player; a further 60 kills it, after which
        // it holds its position and its agent is stopped.
        Run("send Deer AnimalDamaged 40\nwait 0.5");
        Assert.Equal("Deer run", Get<Animation>("Deer").playing);
        Assert.True(Position("Deer").x > -19.5f);
        Run("send Deer AnimalDamaged 60\nwait 0.1");
        var at = Position("Deer");
        Run("wait 1");
        Assert.Equal(at, Position("Deer"));
        Assert.True(Get<NavMeshAgent>("Deer").isStopped);
    }

    [Fact]
    public void KilledAnimalsAreRewardedAndRemovedAndTheKillTargetCompletesTheLevelOnce()
    {
        int completions = 0;
        Action count = () => completions++;
        Play(0, 1);
        _EventManager.GameCompleted += count;
        try
        {
            // The wolf's life of 100 drops to 70; another 70 kills it, playing the die animation
            // and sound and paying 10 coins, yet the kill counter stays at 0.
            Run("send Wolf AnimalDamaged 30");
            Assert.Equal(70f, Get<AnimalDamage>("Wolf").animalLife);
            Run("send Wolf AnimalDamaged 70\nwait 0.1");
            Assert.Equal("Wolf die", Get<Animation>("Wolf").playing);
            Assert.Contains("sound: wolfSound", output.ToString());
            Assert.Equal(10, PlayerPrefs.GetInt(_Constants.totalCoins));
            Assert.Equal(0, _Constants.killCounter);
            Run("wait 3");
            Assert.False(Shown("Wolf"));
            // Each fox counts once, so the counter reaches 4, the level 1 target, which raises
            // GameCompleted exactly once; five kills at 10 coins make 50.
            for (int kill = 1; kill <= 4; kill++)
            {
                Assert.Equal(0, completions);
                // shot again while it lies dead: no second reward or kill
                Run("send \"Fox(Clone)\" AnimalDamaged 100\nsend \"Fox(Clone)\" AnimalDamaged 100\nwait 3.1");
                Assert.Equal(kill, _Constants.killCounter);
            }
            Assert.Equal(1, completions);
            Assert.Equal(50, PlayerPrefs.GetInt(_Constants.totalCoins));
        }
        finally
        {
            _EventManager.GameCompleted -= count;
        }
    }

    [Fact]
    public void CompletingALevelPausesAndUnlocksTheNextOfTheModePlayedNeverPastTenNorLower()
    {
        // Each row is mode, level, saved unlock and expected unlock: level 3 unlocks 4 in either
        // mode, level 10 stays at 10, and level 2 leaves a saved 7 in place.
        foreach (var (mode, level, saved, expected) in new[] { (0, 3, 1, 4), (1, 3, 1, 4), (1, 10, 10, 10), (0, 2, 7, 7) })
        {
            string key = mode == 1 ? _Constants.LastLevelUnLock : _Constants.LastLevelUnlockClassicMode;
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt(key, saved);
            Time.timeScale = 1f;
            Play(mode, level);
            _EventManager.GameCompleted();
            Assert.True(Shown("LevelComplete"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(expected, PlayerPrefs.GetInt(key));
            // Only the played mode's key is written; PlayerPrefs is cleared for each row so this
            // count holds.
            Assert.Equal(1, PlayerPrefs.saved.Keys.Count(k => k.StartsWith("LastLevel")));
        }
    }

    [Fact]
    public void ThePlayersDeathFailsTheLevelPausesAndStopsTheTimer()
    {
        Play(1, 1);
        // 300 damage uses up level 1's 300 hit points, failing and pausing the game; with time
        // restarted, the timer text no longer changes.
        Run("send \"FPS Player\" ApplyDamage 300");
        Assert.True(Shown("LevelFailed") && _Constants.GameFailed);
        Assert.Equal(0f, Time.timeScale);
        var shown = Get<Text>("Timer").text;
        Time.timeScale = 1f;
        Run("wait 2");
        Assert.Equal(shown, Get<Text>("Timer").text);
    }

    [Fact]
    public void TheAlertShowsForAFewSeconds()
    {
        Play(0, 1);
        _EventManager.AlertMessageShow();
        Assert.True(Shown("Alert"));
        Run("wait 3.1");
        Assert.False(Shown("Alert"));
    }

    [Fact]
    public void EnteringLavaFailsTheLevel()
    {
        Play(0, 1);
        Run("move \"FPS Player\" 30 1 0\nwait 0.1");
        Assert.True(Shown("LevelFailed") && _Constants.GameFailed);
    }

    [Fact]
    public void TouchingAHealthBagGivesItsHealthAndRemovesIt()
    {
        Play(0, 1);
        // At z -9.5 the player touches the health bag, which raises 300 to 350 and is removed.
        Run("move \"FPS Player\" 0 1 -9.5\nwait 0.1");
        Assert.Equal(350f, HitPoints);
        Assert.False(Shown("HealthBag"));
    }

    [Fact]
    public void SurvivalSpawnsHuntingRobotsAndHealthBagsAndLeavesTheLevelSetupAlone()
    {
        _Constants.survivalMode = true;
        _Constants.level = 3;
        _Constants.totalEnemies = 99;
        // Survival spawns two robots at z 30 that hunt the player and gives 100 hit points. The
        // preset level 3 and target 99 stay untouched, and no level animals are shown.
        Run("load SurvivalMode\nwait 0.1");
        var robots = Engine.objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<AI>() != null).ToList();
        Assert.Equal(2, robots.Count);
        Assert.All(robots, r => Assert.True(r.GetComponent<AI>().huntPlayer && r.transform.position.z == 30f));
        Run("send Spawner SpawnEnemy\nsend Spawner DropHealthBag SpawnPoint2");
        Assert.Equal(3, Engine.objects.Count(o => o.name.EndsWith("(Clone)") && o.GetComponent<AI>() != null));
        Assert.Equal(Position("SpawnPoint2"), Position("HealthBag(Clone)"));
        Assert.Equal(100f, HitPoints);
        Assert.Equal(99, _Constants.totalEnemies);
        Assert.False(Shown("Animals3"));
    }

    [Fact]
    public void TheJoystickTurnsTheBodyAndPitchesTheCameraWithinLimits()
    {
        Play(0, 1);
        Assert.True(Get<Rigidbody>("FPS Player").freezeRotation);
        // Holding both axes at 1 for 0.1 seconds turns the body to 75 degrees and pitches the
        // camera to 300, which is -60 wrapped into 0 to 360.
        Run("axis Horizontal1 1\naxis Vertical1 1\nwait 0.1");
        Assert.Equal(75f, GameObject.Find("FPS Player").transform.localEulerAngles.y, 2);
        Assert.Equal(300f, GameObject.Find("Main Camera").transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void TheFpsDisplayShowsTheFrameTimeAndRate()
    {
        Play(0, 1);
        Run("wait 2");
        // 20 ms per frame gives 1000 / 20 = 50 fps.
        Assert.Equal("20.0 ms (50 fps)", Get<Text>("FPS").text);
    }

    [Fact]
    public void TheHitArrowTurnsTowardTheEnemyAndHidesAfterHalfASecond()
    {
        Play(0, 1);
        Run("send HitDirection directedArrow Wolf");
        var arrow = Get<Image>("Arrow");
        Assert.True(arrow.enabled);
        // the wolf straight ahead, a little below the eye: the arrow points down from the centre
        Assert.InRange(arrow.transform.localEulerAngles.z, 224f, 226f);
        // to the left: the arrow points left
        Run("move Wolf -10 1 20\nsend HitDirection directedArrow Wolf");
        Assert.InRange(arrow.transform.localEulerAngles.z, 139f, 140f);
        // 0.6 seconds passes the half second after which the arrow hides.
        Run("wait 0.6");
        Assert.False(arrow.enabled);
    }
}
