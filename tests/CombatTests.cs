/*
 * Combat tests that load a Gameplay level by number and drive it through HostTest's text commands.
 * They cover enemy patrol, cover and return fire, damage from head shots, body shots, grenades and
 * particular guns, death and removal of the body, slow motion on a final shot, and level
 * completion with its rewards. Each test calls Load, then advances frames or acts with Do commands
 * such as wait, move and call. It reads state back through Get, Find, Text, Active and Printed.
 * Head and Body build the call command that invokes ReceiveDamage on an enemy with the Player as
 * the source.
 */
using System.Linq;
using StandInEngine;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class CombatTests : HostTest
{
    /// <summary>
    /// The enemy name is quoted because names contain spaces. The command passes the Player, the
    /// enemy's Head child, part Head, material Flesh, gun 1 and whether slow motion may start.
    /// </summary>
    void Head(string enemy, bool slowMotionAllowed = true)
    {
        Do($"call \"{enemy}\" ReceiveDamage Player \"{enemy}/Head\" Head Flesh 1 {slowMotionAllowed}");
    }

    /// <summary>
    /// This is the same call aimed at the enemy's root object with part Body. gunId picks the
    /// weapon, and slow motion is always allowed.
    /// </summary>
    void Body(string enemy, int gunId = 1)
    {
        Do($"call \"{enemy}\" ReceiveDamage Player \"{enemy}\" Body Flesh {gunId} true");
    }

    /// <summary>
    /// The property body runs on every access, so it finds the reward manager of whichever level
    /// was loaded last.
    /// </summary>
    static MyRewardsManager Rewards => Get<MyRewardsManager>("Rewards");

    [Fact]
    public void EnemiesPatrolToEveryWaypoint()
    {
        Load("Gameplay", 2);
        // The waypoints are collected as 1 to 4 in order, so reached[i] tracks Waypoint i+1.
        Transform[] waypoints = Enumerable.Range(1, 4).Select(i => Find("Waypoint " + i).transform).ToArray();
        var reached = new bool[4];
        // The test runs 3000 frames of Engine.FrameLength each. An enemy counts as at a waypoint
        // when within 1.1 units, and either enemy may mark it.
        for (int frame = 0; frame < 3000; frame++)
        {
            Engine.Frame(Engine.FrameLength);
            foreach (string enemy in new[] { "Enemy 1", "Enemy 2" })
            {
                for (int i = 0; i < 4; i++)
                {
                    // |= keeps a waypoint marked once it has been reached, so passing through it
                    // once is enough.
                    reached[i] |= Vector3.Distance(Find(enemy).transform.position, waypoints[i].position) <= 1.1f;
                }
            }
        }
        Assert.All(reached, Assert.True);
    }

    [Fact]
    public void EnemiesInRangeTakeCoverAndFireUntilDead()
    {
        Load("Gameplay", 2);
        // After 3 seconds at the start, no enemy has found the player and the player still has all
        // 100 hit points.
        Do("wait 3");
        Assert.False(Get<MyMovementBehaviour>("Enemy 1").targetFound);
        Assert.Equal(100, Get<FPSPlayer>("Player").hitPoints);
        // Side by side, so that neither enemy stands in the other's line of fire
        Do("move \"Enemy 1\" -3 0 100", "move \"Enemy 2\" 3 0 100", "move Player 0 0 70", "wait 1");
        // One second after the move, Enemy 1 has found the player, has taken cover with its agent
        // turned off, and has already cost the player 4 hit points (100 to 96).
        Assert.True(Get<MyMovementBehaviour>("Enemy 1").targetFound);
        Assert.True(Get<MyCoverHelper>("Enemy 1").IsCovering);
        Assert.False(Get<NavMeshAgent>("Enemy 1").enabled);
        Assert.Equal(96, Get<FPSPlayer>("Player").hitPoints);
        Do("wait 1");
        // The crouch flag is expected only after one more second in cover.
        Assert.True(Get<Animator>("Enemy 1").GetBool("crouch"));
        Do("wait 2");
        // Two more seconds of fire bring the player from 96 to 92.
        Assert.Equal(92, Get<FPSPlayer>("Player").hitPoints);
        // A grenade hits each enemy, then 6 seconds pass. The hit points stay at 92, showing that
        // the enemies no longer fire once dead.
        Do("call \"Enemy 1\" ReceiveDamage Grenade false", "call \"Enemy 2\" ReceiveDamage Grenade false", "wait 6");
        Assert.Equal(92, Get<FPSPlayer>("Player").hitPoints);
    }

    [Fact]
    public void HeadShotsKillBodyShotsTakeTwentyAndSomeGunsKillAtOnce()
    {
        Load("Gameplay", 2);
        // One head shot kills outright: no MyEnemyDamage is left to find, one head shot is counted
        // and +20 is shown.
        Head("Enemy 1");
        Assert.Null(Get<MyEnemyDamage>("Enemy 1"));
        Assert.Equal(1, Rewards.HeadShots);
        Assert.Equal("+20", Text("Damage Text"));
        Body("Enemy 2");
        Assert.True(Active("Health Bar"));
        // One body shot leaves the bar at 0.8, which fits 20 taken from 100 (1 - 20/100).
        Assert.Equal(0.8f, Get<Image>("Health Bar/Fill").fillAmount, 3);
        // The health bar hides itself again within 0.6 seconds of the hit.
        Do("wait 0.6");
        Assert.False(Active("Health Bar"));
        // Four body shots of 20 take 80, so the enemy is still alive. The fifth reaches 100 and
        // kills it.
        Body("Enemy 2");
        Body("Enemy 2");
        Body("Enemy 2");
        Assert.True(Get<MyEnemyDamage>("Enemy 2").isAlive);
        Body("Enemy 2");
        Assert.Null(Get<MyEnemyDamage>("Enemy 2"));
        Assert.Equal(1, Rewards.BodyShots);
        // A kill by body shot counts one body shot and shows +30.
        Assert.Equal("+30", Text("Damage Text"));
        // In level 3, guns 7 and 11 each kill with a single body shot, and the two kills bring the
        // body shot count to 2.
        Load("Gameplay", 3);
        Body("Enemy 1", 7);
        Body("Enemy 2", 11);
        Assert.Null(Get<MyEnemyDamage>("Enemy 1"));
        Assert.Null(Get<MyEnemyDamage>("Enemy 2"));
        Assert.Equal(2, Rewards.BodyShots);
    }

    [Fact]
    public void AGrenadeKillsOnceAndAnOvershootEarnsNoBodyShot()
    {
        Load("Gameplay", 2);
        MyEnemyDamage enemy = Get<MyEnemyDamage>("Enemy 1");
        // A second grenade hit on the same enemy must not count a second kill.
        enemy.ReceiveDamage("Grenade", false);
        enemy.ReceiveDamage("Grenade", false);
        Assert.Equal(1, Rewards.totalkills);
        // At 30 per shot, three shots take 90 and the fourth reaches 120, past 100. A kill that
        // overshoots like this is expected to add no body shot.
        Get<MyEnemyDamage>("Enemy 2").damageAmount = 30;
        for (int i = 0; i < 4; i++)
        {
            Body("Enemy 2");
        }
        Assert.Null(Get<MyEnemyDamage>("Enemy 2"));
        Assert.Equal(0, Rewards.BodyShots);
    }

    [Fact]
    public void ADeadEnemyStopsAndIsRemovedAfterFiveSeconds()
    {
        Load("Gameplay", 2);
        // After a head shot the dead flag is set, IKControl, MyMovementBehaviour, NavMeshAgent and
        // MyShooter are disabled, MyRemoveBody is enabled and the death sound is printed.
        Head("Enemy 1");
        Assert.True(Get<Animator>("Enemy 1").GetBool("dead"));
        Assert.False(Get<IKControl>("Enemy 1").enabled || Get<MyMovementBehaviour>("Enemy 1").enabled);
        Assert.False(Get<NavMeshAgent>("Enemy 1").enabled || Get<MyShooter>("Enemy 1").enabled);
        Assert.True(Get<MyRemoveBody>("Enemy 1").enabled);
        Assert.Contains("sound: death", Printed());
        // Shooting the dead enemy in the head again must leave the head shot count at 1.
        Head("Enemy 1");
        Assert.Equal(1, Rewards.HeadShots);
        // The body is expected to be removed between 4.9 and 5.1 seconds after death.
        Do("wait 4.9");
        Assert.NotNull(GameObject.Find("Enemy 1"));
        Do("wait 0.2");
        Assert.Null(GameObject.Find("Enemy 1"));
    }

    [Fact]
    public void TheLastShotOnTheSlowMotionEnemyFliesInSlowMotion()
    {
        // In level 1, a head shot on Enemy 2 sets timeScale to 0.08 and spawns a slow motion
        // bullet while the enemy is still alive. Within 5 seconds the enemy is dead, timeScale is
        // back to 1 and the bullet is gone.
        Load("Gameplay", 1);
        Do("move Player 0 0 70");
        Head("Enemy 2");
        Assert.Equal(0.08f, Time.timeScale);
        Assert.NotNull(GameObject.Find("Slow Motion Bullet(Clone)"));
        Assert.True(Get<MyEnemyDamage>("Enemy 2").isAlive);
        Do("wait 5");
        Assert.True(Get<Animator>("Enemy 2").GetBool("dead"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("Slow Motion Bullet(Clone)"));
    }

    [Fact]
    public void SlowMotionNeedsAnAllowedWeaponAndAShotToExactlyZero()
    {
        Load("Gameplay", 1);
        // A body shot takes only 20, so it is not the killing shot and time stays at normal speed.
        Body("Enemy 2");
        Assert.Equal(1f, Time.timeScale);
        // This head shot kills, but with slow motion not allowed, so timeScale stays 1.
        Do("call \"Enemy 2\" ReceiveDamage Player \"Enemy 2/Head\" Head Flesh 1 false");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Get<MyEnemyDamage>("Enemy 2"));
    }

    [Fact]
    public void KillingEveryEnemyCompletesTheLevelWithItsReward()
    {
        Load("Gameplay", 2);
        // Only the panel of the loaded level number is active.
        Assert.True(Active("Level 2"));
        Assert.False(Active("Level 1") || Active("Level 3"));
        Head("Enemy 1");
        Assert.False(Active("Level Complete Dlg"));
        // The dialog appears only once the last enemy dies. Gun 7 kills Enemy 2 with one body
        // shot.
        Body("Enemy 2", 7);
        Assert.True(Active("Level Complete Dlg"));
        // The expected results are two kills, one head shot and a reward of 50 coins, and the
        // unlocked level moves to 3, one past level 2.
        Assert.Equal(new[] { "2", "1", "50" }, new[] { Text("Total Kills"), Text("Head Shots"), Text("Reward") });
        Assert.Equal(50, MyCoinManager.Instance.GetCoins());
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevelNumber"));
        // With level 20 already unlocked and then played, finishing it keeps the unlock at 20 and
        // adds 40 coins, for 90 in total.
        PlayerPrefs.SetInt("UnlockedLevelNumber", 20);
        Load("Gameplay", 20);
        Head("Enemy 1");
        Head("Enemy 2");
        Assert.Equal(20, PlayerPrefs.GetInt("UnlockedLevelNumber"));
        Assert.Equal(90, MyCoinManager.Instance.GetCoins());
    }
}
