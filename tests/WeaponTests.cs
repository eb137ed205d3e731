/*
 * Exercises level 1's weapons against its three enemies: the held minigun, the rocket and its
 * cooldown, a missed rocket, finishing the level, and the robot battle's enemy waves. Play(1)
 * waits out the objective, so firing works from the first command. Spawned objects are counted by
 * their "(Clone)" names in EngineHost.Objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponTests : SceneTest
{
    [Fact]
    public void HoldingFireOnAnEnemyDamagesItAndReleaseStopsTheGun()
    {
        Play(1);
        Assert.Equal("0/3", TextOf("EnemyCount"));
        Assert.True(Active("MiniGun"));
        // down keeps the button held until the matching up.
        Do("down FireButton", "wait 0.5");
        // Half a second of fire leaves the enemy at 50 to 80 points. After release the value stays
        // within 0.1 of that.
        float hitPoints = Get<CharacterDamage>("Enemy0").hitPoints;
        Assert.InRange(hitPoints, 50, 80);
        Assert.True(Get<MeshRenderer>("MuzzleFlash").enabled);
        Assert.True(Playing("MiniGunFire"));
        Assert.True(Active("RedCrossHair"));
        Assert.NotEqual(Quaternion.identity, Find("BarrelRotator").transform.localRotation);
        Assert.Contains(EngineHost.Objects, o => o.name == "Shell(Clone)");
        Assert.Contains(EngineHost.Objects, o => o.name == "Impact(Clone)");
        // While firing, the camera is displaced from its rest offset of (0, 3, −6).
        Assert.NotEqual(Vector3.zero, Find("RobotCam").transform.localPosition - new Vector3(0, 3, -6));
        Do("up FireButton", "wait 0.5");
        Assert.Equal(hitPoints, Get<CharacterDamage>("Enemy0").hitPoints, 1);
        Assert.False(Get<MeshRenderer>("MuzzleFlash").enabled);
        Assert.False(Playing("MiniGunFire"));
        Do("wait 1");
        // One more second after release, every spawned shell and impact has been removed.
        Assert.DoesNotContain(EngineHost.Objects, o => o.name.EndsWith("(Clone)"));
        Do("goto PickUpPoint");
        Assert.False(Active("RedCrossHair"));
        NoErrors();
    }

    [Fact]
    public void RocketHitsAnEnemyAndTheButtonLocksForTenSeconds()
    {
        Play(1);
        // The second click on the locked button fires nothing more, so exactly one rocket exists.
        Do("click RocketButton");
        var button = Get<Button>("RocketButton");
        Assert.False(button.interactable);
        Assert.True(Active("RocketOverlay"));
        Do("click RocketButton");
        Assert.Single(EngineHost.Objects, o => o.name == "Rocket(Clone)");
        Do("wait 1.5");
        Assert.True(Get<CharacterDamage>("Enemy0").hitPoints <= 0);
        Assert.Equal("1/3", TextOf("EnemyCount"));
        Do("wait 1");
        Assert.DoesNotContain(EngineHost.Objects, o => o.name == "Rocket(Clone)");
        // Times are counted from the first click. The overlay fill is 0.05 to 0.25 at 2.5 s, the
        // button is still locked at 9.8 s and open again at 10.1 s.
        Assert.InRange(Fill("RocketOverlay"), 0.05f, 0.25f);
        Do("wait 7.3");
        Assert.False(button.interactable);
        Do("wait 0.3");
        Assert.True(button.interactable);
        Assert.False(Active("RocketOverlay"));
        Assert.False(Get<SoundManager>("SoundManager").playRocketSoundOnce);
        // Five seconds into the next cooldown, the fill lies between 0.35 and 0.6.
        Do("click RocketButton", "wait 5");
        Assert.True(Active("RocketOverlay"));
        Assert.InRange(Fill("RocketOverlay"), 0.35f, 0.6f);
        NoErrors();
    }

    [Fact]
    public void ARocketThatMissesExplodes()
    {
        Play(1);
        // Fired from the pickup point, the rocket misses and explodes by 3.5 s, and every clone is
        // gone by 4.6 s.
        Do("goto PickUpPoint", "click RocketButton", "wait 3.5");
        Assert.Contains(EngineHost.Objects, o => o.name == "Explosion(Clone)");
        Do("wait 1.1");
        Assert.DoesNotContain(EngineHost.Objects, o => o.name.EndsWith("(Clone)"));

        Play(1);
        // Untagging the target checks that a rocket fired with nothing tagged raises no engine
        // errors.
        Find("RocketTarget").tag = "Untagged";
        Do("click RocketButton", "wait 1");
        NoErrors();
    }

    [Fact]
    public void KillingTheLastEnemyCompletesTheLevel()
    {
        Play(1);
        // Holding fire kills two enemies within 4 s and the third by 5.5 s. The last kill opens
        // the dialogue and awards 150 coins starting from zero.
        Do("down FireButton", "wait 4");
        Assert.Equal("2/3", TextOf("EnemyCount"));
        Assert.False(Active("LevelCompleteDialogue"));
        Do("wait 1.5");
        Assert.Equal("3/3", TextOf("EnemyCount"));
        Assert.True(Active("LevelCompleteDialogue"));
        Assert.Equal(150, PlayerPrefs.GetInt(MyPlayerPrefs.coins));
        NoErrors();
    }

    [Fact]
    public void RobotBattleWavesAvoidTheLastWavesSpawnPoints()
    {
        Open(GamePlayScene.RobotBattleLevel);
        // The battle cutscene is still shown at 7.8 s and gone by 8.2 s.
        Do("wait 7.8");
        Assert.True(Active("BattleCutScene"));
        Do("wait 0.4");
        Assert.False(Active("BattleCutScene"));
        var battle = Get<RobotBattleHandler>("RobotBattle");
        int spawned = EngineHost.Objects.Count(o => o.name == "EnemyRobot(Clone)");
        Assert.Equal(battle.numberOfEnemiesToSpawn, spawned);
        Assert.Equal("0/" + spawned, TextOf("EnemyCount"));
        for (int wave = 0; wave < 30; wave++)
        {
            // ToArray copies the current wave's positions, so the comparison is made after
            // ManageEnemies against a snapshot and not a lazy view of newPositions. Each of the 30
            // waves must share no position with the wave before it.
            var last = battle.newPositions.Take(battle.numberOfEnemiesToSpawn).ToArray();
            battle.ManageEnemies();
            Assert.Empty(battle.newPositions.Take(battle.numberOfEnemiesToSpawn).Intersect(last));
        }
    }
}
