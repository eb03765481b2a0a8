/*
 * Checks behaviour that several jobs depend on: the kill-streak meter's growth per kill and its
 * reset on a player hit, the distances that start and stop an enemy's chase and shooting, and the
 * limit BulletShootRate puts on held fire.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that several jobs rest on.</summary>
public class Rules : Level
{
    [Fact]
    public void KillStreakMeterIsFilledByKillsAndEmptiedByAHit()
    {
        var meter = Meter("Killstreakmeter", 0);
        var streak = meter.gameObject.AddComponent<Kill_Streak_Meter>();
        streak.KillStreakAward = Make("Award").transform;
        streak.KillStreakGui = Make("AwardGui").transform;
        var player = Make("Player", -5, typeof(Collider));
        player.AddComponent<Player_Health>().BloodScreenPrefab = Make("Blood").transform;
        Engine.Add(player);
        // Each enemy takes ApplyDamage 100 at once, and a single Step then follows the whole
        // batch.
        void Kill(int enemies)
        {
            for (int i = 0; i < enemies; i++)
            {
                var enemy = Make("Enemy");
                enemy.AddComponent<Enemy_Health>().EnemyDeadFab = Make("Dead").transform;
                Engine.Add(enemy);
                enemy.SendMessage("ApplyDamage", 100, SendMessageOptions.DontRequireReceiver);
            }
            Engine.Step();
        }
        // The meter reads 1 once Kill_Streak_Meter is added, so 19 kills at 10 each give 1 + 190 =
        // 191.
        Kill(19);
        Assert.Equal(191, meter.pixelInset.height);
        Engine.Add(Make("Enemybullet", -5, typeof(Collider)));
        Engine.Step();
        Assert.Equal(1, meter.pixelInset.height);
        // Nineteen more kills reach 191 again with no award. The 20th makes 201, past the 200 that
        // J15 shows to be enough, and one further Step drops the meter to 1.
        Kill(19);
        Assert.Equal(0, Count("Award"));
        Kill(1);
        Engine.Step();
        Assert.Equal(1, Count("Award"));
        Assert.Equal(1, meter.pixelInset.height);
    }

    [Fact]
    public void EnemyStopsInsideStopDistanceAndChasesOnlyPastFollowDistance()
    {
        var player = Make("Player");
        Engine.Add(player);
        var enemy = Make("Enemy", 8);
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        enemy.AddComponent<Raldetec_Enemy_Follow>();
        var shoot = Shooter(enemy);
        Engine.Add(enemy);
        // At 8 units the enemy is expected neither to move nor to shoot.
        Engine.Step(30);
        Assert.Equal(8, enemy.transform.position.z);
        Assert.False(shoot.enabled);
        // At 11 units the enemy is expected to chase until 4 to 5 units away and shoot. A gap of
        // 10 leaves it still and shooting, and 11 makes it stop shooting and move again.
        player.transform.position = new Vector3(0, 0, -3);
        Engine.Step(300);
        float stopped = enemy.transform.position.z;
        Assert.InRange(stopped + 3, 4, 5);
        Assert.True(shoot.enabled);
        player.transform.position = new Vector3(0, 0, stopped - 10);
        Engine.Step(30);
        Assert.Equal(stopped, enemy.transform.position.z);
        Assert.True(shoot.enabled);
        player.transform.position = new Vector3(0, 0, stopped - 11);
        Engine.Step(2);
        Assert.False(shoot.enabled);
        Assert.True(enemy.transform.position.z < stopped);
    }

    [Fact]
    public void FiringIsGatedByBulletShootRate()
    {
        // At BulletShootRate 0.5, 60 held frames are expected to fire two or three shots.
        Gun().BulletShootRate = 0.5f;
        Ammo.Counter = 100;
        Engine.Hold("Fire1");
        Engine.Step(60);
        Assert.InRange(100 - Ammo.Counter, 2, 3);
    }
}
