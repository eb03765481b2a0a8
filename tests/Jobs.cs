/*
 * Builds a small scene per test with Level's helpers, attaches one game script, adds the objects
 * to the level with Engine.Add and drives frames with Engine.Step while Engine.Hold and
 * Engine.SetAxis feed input. Objects made with Make but never added serve as prefabs, so Count on
 * their tag sees only copies a script spawns. Destroyed objects and components show as comparing
 * equal to null. Level does not reset static counters such as Ammo.Counter and EnemyCount.Amount,
 * so a test that reads one seeds it or lets a script set it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of ../shared/jobs.md, run through the engine stand-in's frames.</summary>
public class Jobs : Level
{
    [Fact]
    public void J01_AmmoCounter()
    {
        // A GUIText and Ammo share one object, and AmmoAmount 7 is expected to appear as "Ammo :
        // 7" after the first frame.
        var text = Make("Hud").AddComponent<GUIText>();
        text.gameObject.AddComponent<Ammo>().AmmoAmount = 7;
        Engine.Add(text.gameObject);
        Engine.Step();
        Assert.Equal("Ammo : 7", text.text);
        // Ammo.Counter is static and written directly here. A value of -3 is expected to be
        // displayed as 0 within two frames.
        Ammo.Counter = -3;
        Engine.Step(2);
        Assert.Equal("Ammo : 0", text.text);
    }

    [Fact]
    public void J02_GunRunsDry()
    {
        // The gun sits at z 4 so that the DefaultGun copy's position can be traced back to it.
        var gun = Make("Guns", 4);
        var dry = gun.AddComponent<Ammo_Dry>();
        dry.AmmoAmount = 2;
        dry.DefaultGun = Make("DefaultGun").transform;
        Engine.Add(gun);
        // This is checked right after Engine.Add, before any frame, so adding the object is
        // expected to copy AmmoAmount 2 into the shared counter.
        Assert.Equal(2, Ammo.Counter);
        Engine.Step();
        // DefaultGun was made but never added, so Count sees only copies, and none exists while
        // ammo remains.
        Assert.Equal(0, Count("DefaultGun"));
        // With the counter at zero, the next frame is expected to destroy the gun and put one
        // DefaultGun copy at the gun's z of 4.
        Ammo.Counter = 0;
        Engine.Step();
        Assert.True(gun == null);
        Assert.Equal(4, GameObject.FindWithTag("DefaultGun").transform.position.z);
    }

    [Fact]
    public void J03_DecoyExplodes()
    {
        var decoy = Make("Decoy", 3);
        var explode = decoy.AddComponent<Decoy_Explode>();
        explode.WhatKey = "g";
        explode.Prefabs = Make("Explosion").transform;
        Engine.Add(decoy);
        // Nothing spawns in the frame before g is held. With g held, the decoy is expected to be
        // gone and one Explosion copy to sit at its z of 3.
        Engine.Step();
        Assert.Equal(0, Count("Explosion"));
        Engine.Hold("g");
        Engine.Step();
        Assert.True(decoy == null);
        Assert.Equal(3, GameObject.FindWithTag("Explosion").transform.position.z);
    }

    [Fact]
    public void J04_OneGunAtATime()
    {
        // Both Guns objects carry DestroyGun. The second one's is disabled for the first frame,
        // and that frame removes the first object.
        var first = Make("Guns");
        first.AddComponent<DestroyGun>();
        var second = Make("Guns");
        var keep = second.AddComponent<DestroyGun>();
        keep.enabled = false;
        Engine.Add(first);
        Engine.Add(second);
        Engine.Step();
        Assert.True(first == null);
        // Re-enabling the survivor's DestroyGun once it is the only Guns object is expected to
        // leave it in place.
        keep.enabled = true;
        Engine.Step();
        Assert.True(second != null);
    }

    [Fact]
    public void J05_TimedRemoval()
    {
        // Builds a parent holding a 0.5 s Destroy_Objects timer, with a child under it. Only the
        // parent goes through Engine.Add, and the child is returned so that its fate can be
        // checked.
        GameObject ChildOf(bool detachChildren)
        {
            var parent = Make("Parent");
            var timer = parent.AddComponent<Destroy_Objects>();
            timer.timeOut = 0.5f;
            timer.detachChildren = detachChildren;
            var child = Make("Child");
            child.transform.parent = parent.transform;
            Engine.Add(parent);
            return child;
        }
        GameObject kept = ChildOf(true), removed = ChildOf(false);
        // The test expects 25 frames to fall short of the 0.5 s time-out, leaving both parents,
        // and 35 frames in all to pass it.
        Engine.Step(25);
        Assert.Equal(2, Count("Parent"));
        Engine.Step(10);
        Assert.Equal(0, Count("Parent"));
        // With detachChildren true the child is expected to outlive its parent; with false it goes
        // with the parent.
        Assert.True(kept != null);
        Assert.True(removed == null);
    }

    [Fact]
    public void J06_RemoveOnKey()
    {
        var target = Make("Target");
        target.AddComponent<Destroy_With_Keys>().WhatKey = "k";
        Engine.Add(target);
        // Without k held the target survives a frame, and holding k removes it on the next frame.
        Engine.Step();
        Assert.True(target != null);
        Engine.Hold("k");
        Engine.Step();
        Assert.True(target == null);
    }

    [Fact]
    public void J07_KillCounter()
    {
        // EnemyCount.Amount is static, so it is seeded before the Hud reads it.
        EnemyCount.Amount = 5;
        var text = Make("Hud").AddComponent<GUIText>();
        text.gameObject.AddComponent<EnemyCount>();
        Engine.Add(text.gameObject);
        Engine.Step();
        Assert.Equal("Kills : 5", text.text);
        // Level 1's builder adds a Reset object carrying EnemyCountReset. The zero is checked
        // straight after LoadLevel with no Step, so the reset is expected during the load itself.
        Engine.Levels[1] = () => Engine.Add(Make("Reset", 0, typeof(EnemyCountReset)));
        Application.LoadLevel(1);
        Assert.Equal(0, EnemyCount.Amount);
    }

    [Fact]
    public void J08_EnemyHitAndKilled()
    {
        // The counter is zeroed so that the single kill below reads as 1.
        EnemyCount.Amount = 0;
        // This meter starts at height 1 and has no Kill_Streak_Meter on it, so one kill adding 10
        // is expected to give 11.
        var meter = Meter("Killstreakmeter", 1);
        var enemy = Make("Enemy", 10, typeof(Collider));
        var health = enemy.AddComponent<Enemy_Health>();
        health.EnemyDeadFab = Make("Dead").transform;
        // The bullet overlaps the enemy at z 10. After one frame plus a direct ApplyDamage of 20,
        // Health is expected to be 50 and the bullet destroyed.
        var bullet = Make("Infantrybullet", 10, typeof(Collider));
        Engine.Add(enemy);
        Engine.Add(bullet);
        Engine.Step();
        enemy.SendMessage("ApplyDamage", 20, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(50, health.Health);
        Assert.True(bullet == null);
        // A launcher bullet at the same spot is expected, within two frames, to kill the enemy
        // while surviving itself. That kill adds one to the count and leaves one Dead copy.
        var launcher = Make("launcherbullet", 10, typeof(Collider));
        Engine.Add(launcher);
        Engine.Step(2);
        Assert.True(enemy == null);
        Assert.True(launcher != null);
        Assert.Equal(1, EnemyCount.Amount);
        Assert.Equal(11, meter.pixelInset.height);
        Assert.Equal(1, Count("Dead"));
    }

    [Fact]
    public void J09_ClearATag()
    {
        Engine.Add(Make("Junk"));
        Engine.Add(Make("Junk"));
        // cleaner is the component, not its object. One frame removes both Junk objects.
        var cleaner = Make("Cleaner").AddComponent<Find_tag_and_destroy_it>();
        cleaner.TagName = "Junk";
        Engine.Add(cleaner.gameObject);
        Engine.Step();
        Assert.Equal(0, Count("Junk"));
        // After 15 more frames the component itself is expected to be gone while the Cleaner
        // object stays, so Junk added afterwards survives.
        Engine.Step(15);
        Assert.True(cleaner == null);
        Assert.Equal(1, Count("Cleaner"));
        Engine.Add(Make("Junk"));
        Engine.Step();
        Assert.Equal(1, Count("Junk"));
    }

    [Fact]
    public void J10_GunPickup()
    {
        // These two pickups carry only Gun_Pickup_Collide, with no collider and no GunPrefab, and
        // are expected to be gone within five frames.
        Engine.Add(Make("Pickupguns", 20, typeof(Gun_Pickup_Collide)));
        Engine.Add(Make("Pickupguns", 30, typeof(Gun_Pickup_Collide)));
        Engine.Step(5);
        Assert.Equal(0, Count("Pickupguns"));
        // This pickup has a collider and a Guns prefab, and it stays while the Player collider is
        // 5 units away.
        var pickup = Make("Pickupguns", 5, typeof(Collider));
        pickup.AddComponent<Gun_Pickup_Collide>().GunPrefab = Make("Guns").transform;
        var player = Make("Player", 0, typeof(Collider));
        Engine.Add(pickup);
        Engine.Add(player);
        Engine.Step(5);
        Assert.True(pickup != null);
        // Moving the player onto the pickup's z of 5 is expected to consume the pickup and place
        // one Guns copy at z 5.
        player.transform.position = new Vector3(0, 0, 5);
        Engine.Step();
        Assert.True(pickup == null);
        Assert.Equal(5, GameObject.FindWithTag("Guns").transform.position.z);
    }

    [Fact]
    public void J11_GunSway()
    {
        // Hand has no parent, so its localPosition equals its position, starting at z 1.
        var hand = Make("Hand", 1);
        var sway = Make("Sway", 1).AddComponent<Gun_Sway>();
        sway.FPS_Hand_Gun = hand;
        Engine.Add(sway.gameObject);
        // Mouse X of 5 for 30 frames is expected to push the hand past x 0.01. After 600 frames at
        // rest it must settle below 1% of that, with z unchanged.
        Engine.SetAxis("Mouse X", 5);
        Engine.Step(30);
        float swayed = hand.transform.localPosition.x;
        Assert.True(swayed > 0.01f);
        Engine.SetAxis("Mouse X", 0);
        Engine.Step(600);
        Assert.True(Math.Abs(hand.transform.localPosition.x) < swayed / 100);
        Assert.Equal(1, hand.transform.localPosition.z);
    }

    [Fact]
    public void J12_GameOver()
    {
        // Meter has already added the object to the level, so the Health_Meter added here acts
        // from the next Step.
        var meter = Meter("HealthMeter", 3);
        meter.gameObject.AddComponent<Health_Meter>().GameOverGUI = Make("GameOver").transform;
        Engine.Step();
        Assert.Equal(0, Count("GameOver"));
        // A zero-height health meter is expected, within three frames, to spawn one GameOver copy
        // and remove the meter.
        meter.pixelInset = new Rect { height = 0 };
        Engine.Step(3);
        Assert.Equal(1, Count("GameOver"));
        Assert.True(meter == null);
    }

    [Fact]
    public void J13_HealthPickup()
    {
        // The two meters start at 50 and 250, on either side of the result, so each ending at
        // exactly 200 shows that the value is set rather than added.
        var meters = new[] { Meter("HealthMeter", 50), Meter("HealthMeter", 250) };
        var pickup = Make("Pickup", 5, typeof(Collider));
        pickup.AddComponent<Health_Pickup_Collide>().HealthScreenPrefab = Make("HealthScreen").transform;
        Engine.Add(pickup);
        // The Player overlaps the pickup at z 5, and one frame consumes the pickup and spawns one
        // HealthScreen copy.
        Engine.Add(Make("Player", 5, typeof(Collider)));
        Engine.Step();
        Assert.True(pickup == null);
        Assert.Equal(1, Count("HealthScreen"));
        Assert.All(meters, meter => Assert.Equal(200, meter.pixelInset.height));
    }

    [Fact]
    public void J14_FriendlyInfantry()
    {
        // The counter is zeroed so that the infantry's death reads as one kill.
        EnemyCount.Amount = 0;
        var enemy = Make("Enemy", 20);
        Engine.Add(enemy);
        var infantry = Make("Infantry", 0, typeof(Collider));
        var follow = infantry.AddComponent<Infantry_Follow>();
        follow.EnemyDeadFab = Make("Dead").transform;
        // Shooter leaves the firing component disabled. Infantry_Follow is expected to turn it on
        // near the enemy and off when the enemy is far.
        var shoot = Shooter(infantry);
        Engine.Add(infantry);
        // Within 360 frames the infantry, starting at 0, is expected to close to under 5 units of
        // the enemy at z 20.
        Engine.Step(360);
        Assert.True((enemy.transform.position - infantry.transform.position).magnitude < 5);
        Assert.True(shoot.enabled);
        // Moving the enemy to z 40 is expected to switch shooting off on the next frame.
        enemy.transform.position = new Vector3(0, 0, 40);
        Engine.Step();
        Assert.False(shoot.enabled);

        // One plain bullet and four launcher bullets hit in the same frame, giving 100 - 10 - 4 *
        // 25 = -10. The plain bullet is destroyed and the launcher bullets are kept. Death follows
        // one frame later with one kill and one Dead copy.
        float at = infantry.transform.position.z;
        var bullet = Make("bullet", at, typeof(Collider));
        Engine.Add(bullet);
        for (int i = 0; i < 4; i++) Engine.Add(Make("launcherbullet", at, typeof(Collider)));
        Engine.Step();
        Assert.Equal(100 - 10 - 4 * 25, follow.Health);
        Assert.True(bullet == null);
        Assert.Equal(4, Count("launcherbullet"));
        Engine.Step();
        Assert.True(infantry == null);
        Assert.Equal(1, EnemyCount.Amount);
        Assert.Equal(1, Count("Dead"));

        // This second infantry has a 0.2 s life span and a TimedOut prefab, and it is built
        // outside the level.
        var shortLived = Make("Infantry", 30);
        var timed = shortLived.AddComponent<Infantry_Follow>();
        timed.InfantryLifeSpan = 0.2f;
        timed.InfantryTimedOut = Make("TimedOut").transform;
        Shooter(shortLived);
        // The first enemy is destroyed and a frame is run before the short-lived infantry enters,
        // and a new enemy then appears at z 50.
        UnityEngine.Object.Destroy(enemy);
        Engine.Step();
        Engine.Add(shortLived);
        Engine.Step();
        Engine.Add(Make("Enemy", 50));
        Engine.Step(8);
        // After 8 frames the infantry is expected past its start of z 30, moving toward that
        // enemy. After 7 more it should be gone, leaving one TimedOut copy.
        Assert.True(shortLived.transform.position.z > 30);
        Engine.Step(7);
        Assert.True(shortLived == null);
        Assert.Equal(1, Count("TimedOut"));
    }

    [Fact]
    public void J15_KillStreakReward()
    {
        var meter = Meter("Killstreakmeter", 50);
        var streak = meter.gameObject.AddComponent<Kill_Streak_Meter>();
        streak.KillStreakAward = Make("Award").transform;
        streak.KillStreakGui = Make("AwardGui").transform;
        // The meter was built at 50, yet it reads 1 before any Step, so adding Kill_Streak_Meter
        // is expected to reset the height at once.
        Assert.Equal(1, meter.pixelInset.height);
        Engine.Step();
        Assert.Equal(0, Count("Award"));
        // At height 200, one frame is expected to spawn the Award and AwardGui copies and drop the
        // meter back to 1.
        meter.pixelInset = new Rect { height = 200 };
        Engine.Step();
        Assert.Equal(1, Count("Award"));
        Assert.Equal(1, Count("AwardGui"));
        Assert.Equal(1, meter.pixelInset.height);
    }

    [Fact]
    public void J16_CarePackage()
    {
        // The package at z 10 lies ahead of the Gun made below, which faces +z from the origin.
        var package = Make("Carepackage", 10, typeof(Collider));
        var care = package.AddComponent<Kill_Streal_Package>();
        care.KillStreakExplode = Make("Explode").transform;
        // Two Opened prefabs with rigidbodies are made, and the test expects exactly one Opened
        // copy after the package bursts.
        care.CarePackageOpened = new[] { Make("Opened").AddComponent<Rigidbody>(), Make("Opened").AddComponent<Rigidbody>() };
        Engine.Add(package);
        Gun();
        // One frame of Fire1 is expected to destroy the package and spawn one Explode copy.
        Engine.Hold("Fire1");
        Engine.Step();
        Assert.True(package == null);
        Assert.Equal(1, Count("Explode"));
        Assert.Equal(1, Count("Opened"));
    }

    [Fact]
    public void J17_Pause()
    {
        var pauseOn = Make("Paused").AddComponent<Pause_on>();
        var pauseOff = Make("Running").AddComponent<Pause_off>();
        // Each prefab names the other, so pausing and resuming swap one object for the other.
        pauseOff.PauseOnFab = pauseOn.transform;
        pauseOn.PauseOffFab = pauseOff.transform;
        // Instantiating the unadded Running prefab puts a copy in the level as the starting state.
        UnityEngine.Object.Instantiate(pauseOff, Vector3.zero, Quaternion.identity);
        // Each toggle holds p for one frame and then releases it for one frame before any assert.
        Engine.Hold("p");
        Engine.Step();
        Engine.Hold();
        Engine.Step();
        // While paused, timeScale is 0, the Running copy has been swapped for a Paused one, and
        // Time.time stays frozen across 10 frames.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Paused"));
        Assert.Equal(0, Count("Running"));
        float frozen = Time.time;
        Engine.Step(10);
        Assert.Equal(frozen, Time.time);
        // A second toggle restores timeScale 1 and the Running copy.
        Engine.Hold("p");
        Engine.Step();
        Engine.Hold();
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, Count("Paused"));
        Assert.Equal(1, Count("Running"));
    }

    [Fact]
    public void J18_PlayerHit()
    {
        var health = Meter("HealthMeter", 200);
        var streak = Meter("Killstreakmeter", 50);
        var player = Make("Player", 0, typeof(Collider));
        player.AddComponent<Player_Health>().BloodScreenPrefab = Make("Blood").transform;
        var bullet = Make("Enemybullet", 0, typeof(Collider));
        // The Enemybullet overlaps the player at the origin. Health is expected to drop by 3, from
        // 200 to 197, and the kill-streak meter to fall from 50 to 1. One Blood copy should appear
        // and the bullet be removed.
        Engine.Add(player);
        Engine.Add(bullet);
        Engine.Step();
        Assert.Equal(197, health.pixelInset.height);
        Assert.Equal(1, streak.pixelInset.height);
        Assert.Equal(1, Count("Blood"));
        Assert.True(bullet == null);
    }

    [Fact]
    public void J19_PlayerMovement()
    {
        var player = Make("Player", 0, typeof(Player_Movement));
        Engine.Add(player);
        // Vertical 1 for 61 frames is expected to carry the player to about z 8.
        Engine.SetAxis("Vertical", 1);
        Engine.Step(61);
        Assert.InRange(player.transform.position.z, 7.9f, 8.1f);
        // Holding f for 60 frames is expected to add about 11 more, reaching about z 19.
        Engine.Hold("f");
        Engine.Step(60);
        Assert.InRange(player.transform.position.z, 18.9f, 19.1f);
        // Hold names the whole set of held keys, so this releases f. One frame of Jump lifts y
        // above 0, and 60 frames bring it back to exactly 0.
        Engine.Hold("Jump");
        Engine.SetAxis("Vertical", 0);
        Engine.Step();
        Assert.True(player.transform.position.y > 0);
        Engine.Step(60);
        Assert.Equal(0, player.transform.position.y);
        // The static WalkSpeed is expected to read 8 after running has ended.
        Assert.Equal(8, Player_Movement.WalkSpeed);
    }

    [Fact]
    public void J20_RestartLevel()
    {
        // Level 1 holds one Reset object carrying RESET_SAME_LEVEL. Its key is set to r after
        // loading, by looking the component up by name.
        Engine.Levels[1] = () => Engine.Add(Make("Reset", 0, typeof(RESET_SAME_LEVEL)));
        Application.LoadLevel(1);
        var before = GameObject.FindWithTag("Reset");
        ((RESET_SAME_LEVEL)before.GetComponent("RESET_SAME_LEVEL")).WhichKey = "r";
        // The counter is set to 4 to show that this restart leaves it alone, unlike
        // EnemyCountReset in J07.
        EnemyCount.Amount = 4;
        Engine.Hold("r");
        // One frame of r reloads the level: the old Reset object is gone, exactly one new one
        // exists, and level 1 is still the loaded level.
        Engine.Step();
        Assert.True(before == null);
        Assert.Equal(1, Count("Reset"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(4, EnemyCount.Amount);
    }

    [Fact]
    public void J21_EnemyFire()
    {
        var enemy = Make("Enemy", 3);
        // A 90 degree yaw points the enemy along +x, so its shots are expected to travel in x
        // only.
        enemy.transform.rotation = Quaternion.Euler(0, 90, 0);
        var shoot = Shooter(enemy);
        shoot.enabled = true;
        // The fire rate range is 0.4 to 0.6 s, and the gap assert below allows 0.399 to 0.618.
        shoot.ShootSpeed = 100;
        shoot.MinimumFireRate = 0.4f;
        shoot.MaximumFireRate = 0.6f;
        Engine.Add(enemy);
        var shots = new List<float>();
        // Each frame compares the Shot count before and after the Step and records the time of
        // every new bullet.
        for (int frame = 0; frame < 300; frame++)
        {
            int before = Count("Shot");
            Engine.Step();
            if (Count("Shot") > before) shots.Add(Time.time);
        }
        Assert.True(shots.Count > 5);
        // Skip(1).Zip pairs each shot time with the one before it, so each element is a gap. For
        // example, shots at 1.0 and 1.5 give 0.5.
        Assert.All(shots.Skip(1).Zip(shots, (later, earlier) => later - earlier), gap => Assert.InRange(gap, 0.399f, 0.618f));
        // BulletSpawn is the enemy itself, so every muzzle copy is expected at the shooter's z of
        // 3.
        Assert.All(GameObject.FindGameObjectsWithTag("Muzzle"), muzzle => Assert.Equal(3, muzzle.transform.position.z));
        // The bullet's velocity is expected to be 2 in x and 0 in z.
        var bullet = (Rigidbody)GameObject.FindWithTag("Shot").GetComponent(typeof(Rigidbody));
        Assert.Equal(2, bullet.velocity.x, 3);
        Assert.Equal(0, bullet.velocity.z, 3);
    }

    [Fact]
    public void J22_EnemyChase()
    {
        var player = Make("Player");
        Engine.Add(player);
        var enemy = Make("Enemy", 20);
        // The enemy starts at (6, 0, 20) facing -z, off to one side of the player at the origin.
        enemy.transform.position = new Vector3(6, 0, 20);
        enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
        enemy.AddComponent<Raldetec_Enemy_Follow>();
        var shoot = Shooter(enemy);
        Engine.Add(enemy);
        // After 420 frames the enemy is expected within 5 units, shooting and facing the player.
        Engine.Step(420);
        Vector3 toPlayer = Vector3.zero - enemy.transform.position;
        Assert.True(toPlayer.magnitude < 5);
        Assert.True(shoot.enabled);
        // Scales forward to the distance and subtracts the vector to the player. Aiming straight
        // at the player gives zero, and anything under a quarter of the distance counts as facing.
        Assert.True((enemy.transform.forward * toPlayer.magnitude - toPlayer).magnitude < toPlayer.magnitude / 4);
        // Moving the player to z -20, far out of range, is expected to stop shooting on the next
        // frame while the enemy keeps moving toward lower z.
        player.transform.position = new Vector3(0, 0, -20);
        Engine.Step();
        Assert.False(shoot.enabled);
        float z = enemy.transform.position.z;
        Engine.Step(10);
        Assert.True(enemy.transform.position.z < z);
    }

    [Fact]
    public void J23_GunFollowsCarrier()
    {
        var carrier = Make("Carrier");
        carrier.transform.position = new Vector3(1, 2, 3);
        // A 90 degree yaw turns the carrier's forward to +x, and the gun is expected to copy it.
        carrier.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.Add(carrier);
        var gun = Make("Gun");
        gun.AddComponent<Raldetec_Gun_Clamp>().WhatTagToFollow = "Carrier";
        var firing = gun.AddComponent<Raldetec_Raycast>();
        var destroy = gun.AddComponent<DestroyGun>();
        // The clamp is expected to keep firing and DestroyGun off for the first frame and to turn
        // both on within six more.
        firing.enabled = destroy.enabled = false;
        Engine.Add(gun);
        Engine.Step();
        Assert.Equal(carrier.transform.position, gun.transform.position);
        Assert.Equal(1, gun.transform.forward.x, 3);
        Assert.False(firing.enabled || destroy.enabled);
        Engine.Step(6);
        Assert.True(firing.enabled && destroy.enabled);
        // Moving the carrier is expected to carry the gun along on the next frame.
        carrier.transform.position = new Vector3(5, 0, 0);
        Engine.Step();
        Assert.Equal(5, gun.transform.position.x);
    }

    [Fact]
    public void J24_Firing()
    {
        // Gun puts a raycasting gun at the origin facing +z, and the enemy sits 70 units ahead.
        var gun = Gun();
        gun.AnimationName = "Shoot";
        gun.BloodFabEnemy = Make("Blood").transform;
        gun.WallHit = Make("WallHit").transform;
        var enemy = Make("Enemy", 70, typeof(Collider));
        var health = enemy.AddComponent<Enemy_Health>();
        Engine.Add(enemy);
        // Ammo.Counter is static and seeded here so that each shot shows as one less.
        Ammo.Counter = 10;
        Engine.Hold("Fire1");
        // One frame of Fire1 is one shot: the counter goes from 10 to 9, the muzzle flash turns
        // on, Shoot plays, and the pitch falls between 0.9 and 1.1. No blood appears at z 70.
        Engine.Step();
        Assert.Equal(9, Ammo.Counter);
        Assert.True(gun.MuzzleFlashPlane.enabled);
        Assert.Equal("Shoot", gun.animation.playing);
        Assert.InRange(gun.audio.pitch, 0.9f, 1.1f);
        Assert.Equal(0, Count("Blood"));
        // Ten frames later the flash is expected to be off again.
        Engine.Step(10);
        Assert.False(gun.MuzzleFlashPlane.enabled);
        // With Fire2 also held, 60 frames are expected to add just one shot. That shot reaches the
        // enemy and spawns one Blood copy, while Health reads 70.
        Engine.Hold("Fire1", "Fire2");
        Engine.Step(60);
        Assert.Equal(8, Ammo.Counter);
        Assert.Equal(1, Count("Blood"));
        Assert.Equal(70, health.Health);
        // A wall at z 5 is expected to stop the next shot, with the WallHit copy at z 4.5 and
        // RayCastDistance reading 50.
        Engine.Add(Make("Wall", 5, typeof(Collider)));
        Engine.Hold("Fire1");
        Engine.Step(60);
        Assert.Equal(50, gun.RayCastDistance);
        Assert.Equal(4.5f, GameObject.FindWithTag("WallHit").transform.position.z, 3);
    }

    [Fact]
    public void J25_EnemySpawner()
    {
        // The spawner sits at z 3, so spawned enemies can be traced by that z.
        var spawner = Make("Spawner", 3);
        var spawn = spawner.AddComponent<Raldetec_Spawn_Enemys>();
        spawn.HowManyEnemys = 2;
        spawn.PrefabEnemy = Make("Enemy").transform;
        Engine.Add(spawner);
        // No enemy is expected in the first 25 frames and one by 35 frames. After 120 more there
        // should be two, matching HowManyEnemys.
        Engine.Step(25);
        Assert.Equal(0, Count("Enemy"));
        Engine.Step(10);
        Assert.Equal(3, GameObject.FindWithTag("Enemy").transform.position.z);
        Engine.Step(120);
        Assert.Equal(2, Count("Enemy"));
    }

    [Fact]
    public void J26_HideARenderer()
    {
        var renderer = Make("Sign").AddComponent<Renderer>();
        // Render_Off is expected to disable the renderer within one frame and remove itself, while
        // the Sign object stays.
        var off = renderer.gameObject.AddComponent<Render_Off>();
        Engine.Add(renderer.gameObject);
        Engine.Step();
        Assert.False(renderer.enabled);
        Assert.True(off == null);
        Assert.Equal(1, Count("Sign"));
    }

    [Fact]
    public void J27_StartTheSpawner()
    {
        // The spawner is parented to a Gate that has an Animation, and only the Gate is added.
        var gate = Make("Gate", 0, typeof(Animation));
        var spawner = Make("Spawner");
        var spawn = spawner.AddComponent<Raldetec_Spawn_Enemys>();
        spawn.enabled = false;
        spawn.PrefabEnemy = Make("Enemy").transform;
        var start = spawner.AddComponent<Start_Enemy_Spawn>();
        start.WhatKey = "e";
        spawner.transform.parent = gate.transform;
        Engine.Add(gate);
        Engine.Step();
        Assert.False(spawn.enabled);
        // Holding e is expected to enable the spawner, play the animation named "15" on the
        // parent, and remove Start_Enemy_Spawn.
        Engine.Hold("e");
        Engine.Step();
        Assert.True(spawn.enabled);
        Assert.Equal("15", gate.animation.playing);
        Assert.True(start == null);
    }

    [Fact]
    public void J28_ScopeZoom()
    {
        var lens = Make("MainCamera").AddComponent<Camera>();
        lens.gameObject.AddComponent<Sytavik_Camera_Zoom>();
        var crosshair = Make("Crosshair").AddComponent<GUITexture>();
        crosshair.enabled = false;
        Engine.Add(lens.gameObject);
        Engine.Add(crosshair.gameObject);
        // Holding Fire2 for 40 frames is expected to narrow fieldOfView to 40–40.5 and show the
        // crosshair. Releasing it for 40 frames should bring the view back to 59.5–60 and hide the
        // crosshair.
        Engine.Hold("Fire2");
        Engine.Step(40);
        Assert.InRange(lens.fieldOfView, 40, 40.5f);
        Assert.True(crosshair.enabled);
        Engine.Hold();
        Engine.Step(40);
        Assert.InRange(lens.fieldOfView, 59.5f, 60);
        Assert.False(crosshair.enabled);
    }

    [Fact]
    public void J29_Teleport()
    {
        var teleport = Make("Teleport", 10, typeof(Collider)).AddComponent<Teleport>();
        teleport.WhiteScreen = Make("WhiteScreen").transform;
        teleport.XPosition = 5;
        teleport.YPosition = 6;
        teleport.ZPosition = 7;
        // The walker overlaps the teleport at z 10, while the other MainCharacter, at z -3, has no
        // collider.
        var walker = Make("MainCharacter", 10, typeof(Collider));
        var other = Make("MainCharacter", -3);
        Engine.Add(teleport.gameObject);
        Engine.Add(walker);
        Engine.Add(other);
        // One frame is expected to move both MainCharacter objects to (5, 6, 7), not only the one
        // touching. It should also spawn a WhiteScreen copy at the teleport's z of 10.
        Engine.Step();
        Assert.Equal(new Vector3(5, 6, 7), walker.transform.position);
        Assert.Equal(new Vector3(5, 6, 7), other.transform.position);
        Assert.Equal(10, GameObject.FindWithTag("WhiteScreen").transform.position.z);
    }

    [Fact]
    public void J30_PlaceAtStart()
    {
        var place = Make("Placed").AddComponent<World_Position>();
        place.XPosition = 1;
        place.YPosition = 2;
        place.ZPosition = 3;
        Engine.Add(place.gameObject);
        // World_Position is expected to place its object at (1, 2, 3) within the first frame.
        Engine.Step();
        Assert.Equal(new Vector3(1, 2, 3), place.transform.position);
    }
}
