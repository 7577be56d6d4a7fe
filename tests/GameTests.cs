using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The game's jobs, played through the example's scenes and the host's calls. One class, so the
/// tests run one at a time on the static engine.
/// </summary>
public class GameTests
{
    private static readonly FieldInfo LevelIndex = typeof(LevelController).GetField("_nextLevelIndex", BindingFlags.NonPublic | BindingFlags.Static);
    private static readonly Vector2 Right = new Vector2(1, 0), Up = new Vector2(0, 1);
    private readonly StringWriter _output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(_output);
        Host.BuildScene = Scenes.Build;
        // Reset because static state outlives the reloads, and the level-clearing test sets it to
        // 5.
        LevelIndex.SetValue(null, 0);
        Host.Start("Menu");
        // Host.Start has already loaded the menu and awakened its scripts. This frame runs their
        // Start and first Update, and by its end cutiePie and relaxing head every Sounds list.
        Host.Frame();
    }

    [Fact]
    public void StartButtonShowsItsPressedSpritePlaysTransitionAndLoadsLevel0()
    {
        Play play = Find<Play>();
        Host.MouseDown(play.gameObject);
        // No MouseUp is needed: the press alone swaps the sprite, plays transition and asks for
        // Level0, which loads at the end of this frame.
        Host.Frame();
        Assert.Equal("play_hit", play.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new[] { "cutiePie", "relaxing", "transition" }, Sounds());
        Assert.Equal("Level0", Scene());
    }

    [Fact]
    public void MenuButtonShowsItsPressedSpriteAndLoadsTheMenu()
    {
        Open("Merci");
        Menu menu = Find<Menu>();
        Host.MouseDown(menu.gameObject);
        Host.Frame();
        Assert.Equal("menu_hit", menu.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Menu", Scene());
    }

    [Fact]
    public void SoundManagerSurvivesLoadsAndPlaysTheClipOfEachKnownKey()
    {
        SoundManager manager = Find<SoundManager>();
        Open("Level0");
        Assert.True(manager != null);
        foreach (string key in new[] { "launch", "hitGround", "death", "bonk", "relaxing", "transition", "evilLaugh", "sploush", "Launch" })
        {
            SoundManager.PlaySound(key);
        }
        // Each key gives the clip in the same place, so hitGround plays death and death plays
        // toink. Launch, in the wrong case, plays nothing, so nine keys give eight clips after the
        // menu's two.
        Assert.Equal(new[] { "cutiePie", "relaxing", "launch", "death", "toink", "bonk", "relaxing", "transition", "evilLaugh", "sploush2" }, Sounds());
        Assert.Contains("AudioSource loops relaxing", Lines());
    }

    [Fact]
    public void BirdIsDraggedWithItsBandAndLaunchedTowardItsStart()
    {
        Open("Level0");
        Bird bird = Find<Bird>();
        Host.MouseDown(bird.gameObject);
        Assert.Equal(Color.red, bird.GetComponent<SpriteRenderer>().color);
        Host.MoveMouse(new Vector3(50, 250));
        Host.Frame();
        LineRenderer band = bird.GetComponent<LineRenderer>();
        // The mouse at (50, 250) maps through the camera at the origin to x = (50 - 400) / 50 = -7
        // and y = (250 - 300) / 50 = -1.
        Assert.Equal(new Vector3(-7, -1, 0), bird.transform.position);
        Assert.Equal(new[] { bird.transform.position, new Vector3(-5, 0, 0) }, new[] { band.GetPosition(0), band.GetPosition(1) });
        Host.MouseUp();
        Rigidbody2D body = bird.GetComponent<Rigidbody2D>();
        Assert.Equal(Color.white, bird.GetComponent<SpriteRenderer>().color);
        Assert.Equal("launch", Sounds().Last());
        // The pull from (-7, -1) back to the start (-5, 0) is (2, 1). At 450 per unit that gives
        // (900, 450) * 0.02 = (18, 9) after one fixed step.
        Assert.Equal(2 * 450 * Time.fixedDeltaTime, body.velocity.x, 3);
        Assert.Equal(450 * Time.fixedDeltaTime, body.velocity.y, 3);
        Assert.Equal(1, body.gravityScale);
        Assert.False(band.enabled);
    }

    [Fact]
    public void RestingBirdReloadsTheLevelWhichWaitsWhileAnEnemyLives()
    {
        Open("Level0");
        Bird bird = Launch();
        // The bird lies still with its gravity off. It is still there after 35 frames and gone by
        // 40, with Level0 loaded again while the enemy lives.
        Frames(35);
        Assert.True(bird != null);
        Frames(5);
        Assert.True(bird == null);
        Assert.Equal("Level0", Scene());
    }

    [Fact]
    public void BirdWaitsWhileAnEnemyOrCrateMovesAndRetriesPastXThirtyOrYTwentyFive()
    {
        Open("Level0");
        Bird bird = Launch();
        Rigidbody2D enemy = Find<Enemy>().GetComponent<Rigidbody2D>(), crate = Find<Crate>().GetComponent<Rigidbody2D>();
        enemy.velocity = Right;
        Frames(45);
        // The crate has not moved, so this stops the enemy. The bird outlasts 90 frames while
        // either of them moves, though a resting bird goes within 40.
        enemy.velocity = crate.velocity;
        crate.velocity = Right;
        Frames(45);
        Assert.True(bird != null);
        foreach (Vector3 outside in new[] { new Vector3(31, 0), new Vector3(0, 26) })
        {
            // Found again each time, since the first bird's removal brings a new one.
            bird = Find<Bird>();
            bird.transform.position = outside;
            Host.Frame();
            Assert.True(bird == null);
        }
    }

    [Fact]
    public void OnlyTheBirdsFirstGroundContactPlaysHitGround()
    {
        Open("Level0");
        Host.Contact(Find<Bird>().gameObject, Find<Ground>().gameObject, Up);
        Host.Contact(Find<Bird>().gameObject, Find<Ground>().gameObject, Up);
        // hitGround plays the death clip, so a single death after the menu's two clips shows that
        // the second contact was silent.
        Assert.Equal(new[] { "cutiePie", "relaxing", "death" }, Sounds());
    }

    [Fact]
    public void BirdContactKnocksTheEnemyOut()
    {
        Open("Level0");
        Enemy enemy = Find<Enemy>();
        Host.Contact(enemy.gameObject, Find<Bird>().gameObject, Right);
        Host.Frame();
        Assert.True(enemy == null);
        Assert.Equal("toink", Sounds().Last());
        // The destroyed enemy's transform can still be read here. The CloudParticle prefab also
        // stands at the origin, so exactly one object must match the enemy's spot.
        Assert.Single(All<GameObject>(), g => g.name == "CloudParticle" && g.transform.position == enemy.transform.position);
    }

    [Fact]
    public void EnemySurvivesASideContactByACrateButNotOneFromAbove()
    {
        Open("Level0");
        Enemy enemy = Find<Enemy>();
        Host.Contact(enemy.gameObject, Find<Crate>().gameObject, Right);
        Host.Frame();
        Assert.True(enemy != null);
        // The enemy gets a normal pointing from the crate toward it, so (0, -1) means the crate
        // lay above.
        Host.Contact(enemy.gameObject, Find<Crate>().gameObject, new Vector2(0, -1));
        Host.Frame();
        Assert.True(enemy == null);
    }

    [Fact]
    public void ClearedLevelPlaysTransitionAndLoadsTheNextOne()
    {
        LevelIndex.SetValue(null, 5);
        Open("Level5");
        Host.Contact(Find<Enemy>().gameObject, Find<Bird>().gameObject, Right);
        Launch();
        Frames(35);
        Assert.Equal("Level6", Scene());
        Assert.Equal(new[] { "toink", "launch", "transition", "evilLaugh" }, Sounds().Skip(2));
        Open("Menu");
        Host.MouseDown(Find<Play>().gameObject);
        Host.Frame();
        Host.Contact(Find<Enemy>().gameObject, Find<Bird>().gameObject, Right);
        Launch();
        Frames(35);
        // Starting over from the menu, one cleared level leads to Level1, not on from Level6.
        Assert.Equal("Level1", Scene());
    }

    [Fact]
    public void EachEyeHitKnocksTheBossOutOnceAndLeadsToTheNextStage()
    {
        FieldInfo life = typeof(Boss).GetField("_bossLife", BindingFlags.NonPublic | BindingFlags.Static);
        string[] stages = { "Level6", "Level6-2", "Level6-3", "Merci" };
        Open(stages[0]);
        for (int stage = 0; stage < 3; stage++)
        {
            int lifeBefore = (int)life.GetValue(null);
            Boss boss = Find<Boss>();
            Eye eye = Find<Eye>();
            Host.Contact(boss.gameObject, Find<Bird>().gameObject, Right);
            Host.Contact(boss.gameObject, Find<Bird>().gameObject, Right);
            Host.Contact(eye.gameObject, Find<Bird>().gameObject, Right);
            // The eye's collider goes off at the contact itself, before any frame runs.
            Assert.False(eye.GetComponent<CircleCollider2D>().enabled);
            Frames(30);
            Assert.Equal(lifeBefore - 1, (int)life.GetValue(null));
            Assert.Equal("KnockedOutBoss", boss.GetComponent<Animator>().runtimeAnimatorController.name);
            Assert.False(boss.GetComponent<PolygonCollider2D>().enabled);
            Assert.Equal(stages[stage], Scene());
            // The knocked-out boss keeps the stage for 30 frames, and the next stage loads within
            // two more.
            Frames(2);
            Assert.Equal(stages[stage + 1], Scene());
        }
        // Two boss contacts and one eye contact give one bonk and one sploush2 per stage.
        Assert.Equal("bonk sploush2 bonk sploush2 bonk sploush2", string.Join(" ", Sounds().Skip(2)));
    }

    [Fact]
    public void RedBugMovesBetweenThreeAndSixKeepingXAndZ()
    {
        Open("Level6");
        float[] heights = Track(240, Find<AnimateRedBug>().transform).Select(at => at[0].y).ToArray();
        Assert.Equal(new Vector3(-2, heights.Last(), 0), Find<AnimateRedBug>().transform.position);
        Assert.Equal(3, heights.Min(), 4);
        Assert.Equal(6, heights.Max(), 4);
        // The last frame near 3 comes after the first frame near 6, so the bug reaches the top and
        // comes back down.
        Assert.True(Array.FindLastIndex(heights, y => y < 3.001) > Array.FindIndex(heights, y => y > 5.999));
    }

    [Fact]
    public void FinalBugsLogTheirTagWalkToTheirEndAndStartOver()
    {
        Open("Merci");
        // false sorts before true, so the Monster-tagged bug comes first.
        Transform[] bugs = All<AnimateFinalBugs>().OrderBy(b => b.gameObject.tag != "Monster").Select(b => b.transform).ToArray();
        Vector3[][] path = Track(180, bugs);
        // Scene and AudioSource lines contain spaces, so the lines without one are the two bugs'
        // logs.
        Assert.Equal(new[] { "Monster", "Untagged" }, Lines().Where(l => !l.Contains(' ')));
        Assert.Equal(0, path.Min(at => at[0].x), 4);
        Assert.Equal(20, path.Max(at => at[1].x), 4);
        // At the end the monster is right of 0 and the bug left of 20, so each has started over
        // after reaching its end.
        Assert.True(bugs[0].position.x > 0 && bugs[1].position.x < 20 && bugs[0].position.y == -2);
    }

    private static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();

    private static T Find<T>() where T : UnityEngine.Object => All<T>()[0];

    private static string Scene() => SceneManager.GetActiveScene().name;

    private static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        // The load happens at the end of this frame, so the new scene's scripts have had Awake but
        // not yet Start.
        Host.Frame();
    }

    private static void Frames(int count) => Track(count);

    // Runs the frames, giving where the transforms stand after each.
    private static Vector3[][] Track(int frames, params Transform[] transforms)
    {
        return Enumerable.Range(0, frames).Select(_ => { Host.Frame(); return transforms.Select(t => t.position).ToArray(); }).ToArray();
    }

    /// <summary>
    /// Presses and releases the bird where it hangs, and leaves it lying there.
    /// </summary>
    private static Bird Launch()
    {
        Bird bird = Find<Bird>();
        Host.MouseDown(bird.gameObject);
        // With no frame between press and release, OnMouseDrag never runs and the pull is zero.
        // The release sets gravityScale to 1, and setting it back to 0 keeps the bird lying there.
        Host.MouseUp();
        bird.GetComponent<Rigidbody2D>().gravityScale = 0;
        return bird;
    }

    private string[] Lines() => _output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// The third word of an AudioSource line is the clip name, for played and looped clips alike.
    /// </summary>
    private string[] Sounds() => Lines().Where(l => l.StartsWith("AudioSource ")).Select(l => l.Split(' ')[2]).ToArray();
}
