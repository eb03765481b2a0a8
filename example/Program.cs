// The start: plays the engine's part for one level of the scripts in src/, run frame by frame from
// standard input. Each line holds the keys and buttons held (Fire1 Fire2 Jump f p e r) and axes as
// Name=value with _ for a space (Vertical=1, Mouse_X=0.5); a leading number N runs N frames. After
// each line it prints the HUD, the meters, the player's position, the enemies and Time.timeScale.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static readonly string[] Axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };
    static GUIText ammoText, killsText;

    static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Levels[0] = BuildLevel;
        Application.LoadLevel(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int frames = 1;
            if (words.Count > 0 && int.TryParse(words[0], out int count))
            {
                frames = count;
                words.RemoveAt(0);
            }
            foreach (var axis in Axes) Engine.SetAxis(axis, 0);
            foreach (var axis in words.Where(w => w.Contains('=')).Select(w => w.Split('=')))
                Engine.SetAxis(axis[0].Replace('_', ' '), float.Parse(axis[1]));
            Engine.Hold(words.Where(w => !w.Contains('=')).ToArray());
            Engine.Step(frames);
            Vector3 at = GameObject.FindWithTag("Player").transform.position;
            Console.WriteLine($"{ammoText.text} | {killsText.text} | health {Height("HealthMeter")} | kill streak {Height("Killstreakmeter")}"
                + $" | player ({at.x:0.00}, {at.y:0.00}, {at.z:0.00}) | enemies {GameObject.FindGameObjectsWithTag("Enemy").Length} | timeScale {Time.timeScale}");
        }
    }

    static string Height(string meterTag)
    {
        GameObject meter = GameObject.FindWithTag(meterTag);
        return meter ? meter.guiTexture.pixelInset.height.ToString() : "gone";
    }

    /// <summary>A blank placeholder for a prefab whose art is missing.</summary>
    static Transform Blank(string name) => new GameObject(name).transform;

    static void BuildLevel()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Player_Movement>();
        player.AddComponent<Player_Health>().BloodScreenPrefab = Blank("BloodScreen");
        var camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<Sytavik_Camera_Zoom>();
        camera.transform.parent = player.transform;
        var crosshair = new GameObject("Crosshair") { tag = "Crosshair" };
        crosshair.AddComponent<GUITexture>().enabled = false;
        crosshair.transform.parent = player.transform;
        Engine.Add(player);

        // The HUD comes before the gun, so the gun's Ammo_Dry sets the shared ammo counter last.
        var ammo = new GameObject("AmmoText");
        ammoText = ammo.AddComponent<GUIText>();
        ammo.AddComponent<Ammo>();
        Engine.Add(ammo);
        // EnemyCountReset is left out: it zeroes the kills as its level loads, and r reloads this
        // level with the kill count kept; it belongs in a following level.
        var kills = new GameObject("KillsText");
        killsText = kills.AddComponent<GUIText>();
        kills.AddComponent<EnemyCount>();
        Engine.Add(kills);
        var health = new GameObject("HealthMeter") { tag = "HealthMeter" };
        health.AddComponent<GUITexture>().pixelInset = new Rect { height = 200 };
        health.AddComponent<Health_Meter>().GameOverGUI = Blank("GameOver");
        Engine.Add(health);
        var carePackage = new GameObject("CarePackage");
        var package = carePackage.AddComponent<Kill_Streal_Package>();
        package.KillStreakExplode = Blank("KillStreakExplode");
        package.CarePackageOpened = new[] { new GameObject("CarePackageOpened").AddComponent<Rigidbody>() };
        var streak = new GameObject("Killstreakmeter") { tag = "Killstreakmeter" };
        streak.AddComponent<GUITexture>();
        var streakMeter = streak.AddComponent<Kill_Streak_Meter>();
        streakMeter.KillStreakAward = carePackage.transform;
        streakMeter.KillStreakGui = Blank("KillStreakGui");
        Engine.Add(streak);

        var gun = new GameObject("Gun") { tag = "Guns" };
        gun.AddComponent<Raldetec_Gun_Clamp>().WhatTagToFollow = "MainCamera";
        gun.AddComponent<AudioSource>();
        gun.AddComponent<Animation>();
        var flash = new GameObject("MuzzleFlash");
        flash.transform.parent = gun.transform;
        var firing = gun.AddComponent<Raldetec_Raycast>();
        firing.enabled = false;
        firing.MuzzleFlashPlane = flash.AddComponent<Renderer>();
        firing.BloodFabEnemy = Blank("BloodFabEnemy");
        gun.AddComponent<DestroyGun>().enabled = false;
        gun.AddComponent<Ammo_Dry>().DefaultGun = Blank("DefaultGun");
        Engine.Add(gun);

        var pauseOn = new GameObject("PauseOn").AddComponent<Pause_on>();
        var pauseOff = new GameObject("PauseOff").AddComponent<Pause_off>();
        pauseOff.PauseOnFab = pauseOn.transform;
        pauseOn.PauseOffFab = pauseOff.transform;
        UnityEngine.Object.Instantiate(pauseOff.transform, Vector3.zero, Quaternion.identity);
        var reset = new GameObject("Reset");
        reset.AddComponent<RESET_SAME_LEVEL>().WhichKey = "r";
        Engine.Add(reset);

        var bullet = new GameObject("EnemyBullet") { tag = "Enemybullet" };
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        // 2 s instead of the default 0.1 s, so a bullet crosses the 5 units to the player.
        bullet.AddComponent<Destroy_Objects>().timeOut = 2;
        var enemy = new GameObject("Enemy") { tag = "Enemy" };
        enemy.AddComponent<Collider>();
        enemy.AddComponent<Enemy_Health>().EnemyDeadFab = Blank("EnemyDead");
        enemy.AddComponent<Raldetec_Enemy_Follow>();
        var shooting = enemy.AddComponent<Raldetec_EnemyShoot>();
        shooting.enabled = false;
        shooting.BulletSpawn = enemy;
        shooting.EnemyMuzzleFab = Blank("EnemyMuzzle");
        shooting.EnemyBullet = bullet.transform;
        // ShootSpeed has no default; a force of 1000 sends a bullet at 20 units a second.
        shooting.ShootSpeed = 1000;
        var gate = new GameObject("SpawnGate");
        gate.AddComponent<Animation>();
        var spawner = new GameObject("EnemySpawner");
        var spawning = spawner.AddComponent<Raldetec_Spawn_Enemys>();
        spawning.enabled = false;
        spawning.PrefabEnemy = enemy.transform;
        spawner.AddComponent<Start_Enemy_Spawn>().WhatKey = "e";
        spawner.transform.parent = gate.transform;
        // 40 units ahead and facing the player, beyond the enemies' FollowPlayerDistance.
        gate.transform.position = new Vector3(0, 0, 40);
        gate.transform.rotation = Quaternion.Euler(0, 180, 0);
        Engine.Add(gate);
    }
}
