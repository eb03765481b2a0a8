using System;
using UnityEngine;
using Xunit;

// The level, the clock and the scripts' static counters are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty level at timeScale 1 with nothing held.</summary>
public abstract class Level
{
    protected Level()
    {
        Engine.Levels[0] = () => { };
        Application.LoadLevel(0);
        Time.timeScale = 1;
        Engine.Hold();
        foreach (var axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }) Engine.SetAxis(axis, 0);
        Engine.Step();
    }

    /// <summary>An object with these components at a position, out of the level: a prefab until Engine.Add.</summary>
    protected static GameObject Make(string tag, float z = 0, params Type[] components)
    {
        var gameObject = new GameObject(tag) { tag = tag };
        gameObject.transform.position = new Vector3(0, 0, z);
        foreach (var type in components) gameObject.AddComponent(type);
        return gameObject;
    }

    protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>A HUD meter of this height in the level.</summary>
    protected static GUITexture Meter(string tag, float height)
    {
        var meter = Make(tag).AddComponent<GUITexture>();
        meter.pixelInset = new Rect { height = height };
        Engine.Add(meter.gameObject);
        return meter;
    }

    /// <summary>A gun in the level at the origin facing +z, with its muzzle-flash child.</summary>
    protected static Raldetec_Raycast Gun()
    {
        var gun = Make("Gun", 0, typeof(AudioSource), typeof(Animation));
        var flash = Make("Flash").AddComponent<Renderer>();
        flash.transform.parent = gun.transform;
        var raycast = gun.AddComponent<Raldetec_Raycast>();
        raycast.MuzzleFlashPlane = flash;
        Engine.Add(gun);
        return raycast;
    }

    /// <summary>Adds a disabled Raldetec_EnemyShoot that fires Shot prefabs from the shooter itself.</summary>
    protected static Raldetec_EnemyShoot Shooter(GameObject shooter)
    {
        var shoot = shooter.AddComponent<Raldetec_EnemyShoot>();
        shoot.enabled = false;
        shoot.BulletSpawn = shooter;
        shoot.EnemyMuzzleFab = Make("Muzzle").transform;
        shoot.EnemyBullet = Make("Shot", 0, typeof(Rigidbody)).transform;
        return shoot;
    }
}
