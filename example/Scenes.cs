/*
 * Builds the objects of each scene when the host loads it. Host.Load calls Build while it marks
 * the scene as being built, so the scripts added here get Awake and OnEnable only once Build
 * returns. Every scene gets a tagged camera. The name then picks the menu, one of six alike enemy
 * levels, one of three alike boss stages or the closing scene, and any other name throws.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes the scripts load, built from the project's classes in the plainest form in which
/// every job runs, as Unity's scene files would hold them.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        GameObject camera = Add("Main Camera", 0, 0, -10);
        // Camera.main looks the camera up by this tag, and without it Camera.main gives null.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        switch (name)
        {
            case "Menu":
                // Only the menu builds a SoundManager, and the tests find that same one still
                // alive after Level0 loads.
                GameObject sound = Add("SoundManager", 0, 0);
                sound.AddComponent<AudioSource>();
                sound.AddComponent<SoundManager>();
                AddButton<Play>();
                break;
            case "Level0" or "Level1" or "Level2" or "Level3" or "Level4" or "Level5":
                AddBird();
                AddGround();
                GameObject enemy = Add("Enemy", 4, -2);
                // With gravity off, the enemy and the crate stay where they stand, since no
                // collision holds them on the ground.
                enemy.AddComponent<Rigidbody2D>().gravityScale = 0;
                enemy.AddComponent<Collider2D>();
                // Set after AddComponent but still before Awake, which waits until Build returns.
                // The CloudParticle object itself also stays in the scene at the origin.
                Host.SetField(enemy.AddComponent<Enemy>(), "_cloudParticlePrefab", Add("CloudParticle", 0, 0));
                GameObject crate = Add("Crate", 6, -2);
                crate.AddComponent<Rigidbody2D>().gravityScale = 0;
                crate.AddComponent<Collider2D>();
                crate.AddComponent<Crate>();
                Add("LevelController", 0, 0).AddComponent<LevelController>();
                break;
            case "Level6" or "Level6-2" or "Level6-3":
                AddBird();
                AddGround();
                GameObject boss = Add("Boss", 5, 1);
                boss.AddComponent<Animator>();
                boss.AddComponent<PolygonCollider2D>();
                GameObject eye = Add("Eye", 6, 2);
                eye.AddComponent<CircleCollider2D>();
                Host.SetField(boss.AddComponent<Boss>(), "_eye", eye.AddComponent<Eye>());
                Add("RedBug", -2, 4).AddComponent<AnimateRedBug>().speed = 2;
                break;
            case "Merci":
                GameObject monster = Add("Monster", 10, -2);
                // The tests expect the two bugs to log Monster and Untagged, so only this one gets
                // a tag.
                monster.tag = "Monster";
                monster.AddComponent<AnimateFinalBugs>().speed = 5;
                Add("Bug", 12, -2).AddComponent<AnimateFinalBugs>().speed = 5;
                AddButton<Menu>();
                break;
            default:
                throw new ArgumentException("There is no scene " + name);
        }
    }

    static GameObject Add(string name, float x, float y, float z = 0)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static void AddButton<T>() where T : Component, new()
    {
        // Buttons sit at (0, -4), named after their script's type, with a collider so that mouse
        // events reach them.
        GameObject button = Add(typeof(T).Name, 0, -4);
        button.AddComponent<SpriteRenderer>();
        button.AddComponent<Collider2D>();
        button.AddComponent<T>();
    }

    /// <summary>
    /// The bird hangs still, its gravity off, until it is launched.
    /// </summary>
    static void AddBird()
    {
        GameObject bird = Add("Bird", -5, 0);
        bird.AddComponent<SpriteRenderer>();
        bird.AddComponent<Rigidbody2D>().gravityScale = 0;
        bird.AddComponent<LineRenderer>();
        bird.AddComponent<Collider2D>();
        bird.AddComponent<Bird>();
    }

    static void AddGround()
    {
        GameObject ground = Add("Ground", 0, -3);
        ground.AddComponent<Collider2D>();
        ground.AddComponent<Ground>();
    }
}
