/*
 * Plays the game scene through Host, whose state is static, so tests run one at a time and each
 * one registers the scenes and loads afresh. Game loads scene 1 with only the named generators
 * running. Run holds a set of keys for a count of 0.02 s frames, and Place copies a prefab to a
 * point. Each test then checks positions, texts, scores and which objects are still in
 * Host.Objects.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes that the example registers, through the stand-in's frames and held keys.
public class GameTests
{
    static readonly string[] generators = { "EnemyGenerator", "PlanetGenerator", "CometGenerator", "AeroliteGenerator" };

    // Loads the game scene with only the named generators running; returns the ship.
    static GameObject Game(params string[] running)
    {
        Scenes.Register();
        Host.Load(1);
        // The first MonoBehaviour is the generator's script, its only component. Frame skips
        // disabled behaviours, so a disabled generator never gets Start or Update.
        foreach (string name in generators.Except(running)) GameObject.Find(name).GetComponent<MonoBehaviour>().enabled = false;
        return GameObject.Find("Player");
    }

    static void Run(int frames, params string[] keys)
    {
        // Load leaves held keys alone, so each run replaces the whole set; with no keys, none are
        // held.
        Host.Keys.Clear();
        Host.Keys.UnionWith(keys);
        for (int i = 0; i < frames; i++) Host.Frame(0.02f);
    }

    static GameObject Enemy(int index) => GameObject.Find("EnemyGenerator").GetComponent<EnemyGenerator>().Enemies[index];
    static GameObject EnemyBulletPrefab => Enemy(0).GetComponent<EnemyAttackModA>().Bullet;
    /// <summary>
    /// The copy joins Host.Objects at once, and because prefabs never run, it gets Start on the
    /// next frame.
    /// </summary>
    static GameObject Place(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, 0));
    static GameObject Place(GameObject prefab, GameObject at) => Place(prefab, at.transform.position.x, at.transform.position.y);
    static GameObject[] Named(string name) => Host.Objects.Where(o => o.name == name).ToArray();
    static bool Alive(GameObject obj) => Host.Objects.Contains(obj);
    static string Text(int child) => GameObject.Find("Canvas").transform.GetChild(child).gameObject.GetComponent<TextMeshProUGUI>().text;

    [Fact]
    public void MainMenuStartsTheGameAndQuits()
    {
        Scenes.Register();
        Host.Load(0);
        GameObject.Find("Manager").GetComponent<Manager>().startGame();
        // A scene load asked for during the button call happens only in EndFrame, so Player can be
        // found only after it.
        Host.EndFrame();
        Assert.NotNull(GameObject.Find("Player"));

        Host.Load(0);
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        GameObject.Find("Manager").GetComponent<Manager>().Quit();
        Console.SetOut(console);
        Assert.True(Host.Quitting);
        Assert.Contains("Quit!", output.ToString());
        // Quitting is static and Load never resets it; if it stayed set, the example's input loop
        // would stop.
        Host.Quitting = false;
    }

    [Fact]
    public void ShipFliesWithTheArrowKeysAndStopsAtTheEdges()
    {
        GameObject ship = Game();
        Run(10, "right");
        // Ten frames of 0.02 s make 0.2 s, so x = 2 means 10 units per second; the later runs are
        // long enough to reach each edge.
        Assert.Equal(2, ship.transform.position.x, 2);
        Run(200, "right");
        Assert.InRange(ship.transform.position.x, 11, 11.21);
        Run(300, "left");
        Assert.InRange(ship.transform.position.x, -11.21, -11);
        Run(300, "up");
        Assert.InRange(ship.transform.position.y, 7, 7.21);
        Run(300, "down");
        Assert.InRange(ship.transform.position.y, -7.21, -7);
    }

    [Fact]
    public void SpaceFiresPairsThatCostAmmoWhichComesBack()
    {
        GameObject ship = Game();
        var shooter = ship.GetComponent<PlayerShooter>();
        Run(30);
        shooter.Reloadtime = 1;
        Run(1, "space");
        GameObject[] shots = Named("PlayerBullet");
        Assert.Equal(2, shots.Length);
        // The two shots of a pair are expected 0.6 apart on x, and one press costs 2 of the 10
        // ammo.
        Assert.Equal(0.6f, shots[1].transform.position.x - shots[0].transform.position.x, 3);
        Assert.Equal("Ammo: 8", Text(2));

        shooter.ammo = 1;
        // With 1 ammo, holding space for 15 frames adds no bullets and spends nothing.
        Run(15, "space");
        Assert.Equal(2, Named("PlayerBullet").Length);
        Assert.Equal(1, shooter.ammo);

        // 61 frames (1.22 s) after firing, the first pair is between y 10 and 15; 15 frames later
        // it is gone.
        Run(45);
        Assert.All(shots, s => Assert.InRange(s.transform.position.y, 10, 15));
        Run(15);
        Assert.Empty(Named("PlayerBullet"));

        int before = shooter.ammo;
        // Over 150 frames (3 s), ammo may rise by at most one per frame and must be back at 10 by
        // the end.
        for (int i = 0; i < 150; i++)
        {
            Run(1);
            Assert.InRange(shooter.ammo - before, 0, 1);
            before = shooter.ammo;
        }
        Assert.Equal("Ammo: 10", Text(2));
    }

    [Fact]
    public void EnemyWavesComeInAndLeave()
    {
        Game("EnemyGenerator");
        Run(150);
        GameObject[] enemies = Host.Objects.Where(o => o.tag == "Enemy").ToArray();
        Assert.True(enemies.Length >= 2);
        Assert.All(enemies, e => Assert.InRange(e.transform.position.y, 0, 8.5));
        float y = enemies[0].transform.position.y;
        Run(5);
        Assert.True(enemies[0].transform.position.y < y);

        GameObject.Find("EnemyGenerator").GetComponent<EnemyGenerator>().enabled = false;
        Object.Destroy(GameObject.Find("Player"));
        // Enemy(2) is Enemy3, with health 1 + 3 % 3 = 1; at y -8.95 it must leave within 5 frames.
        GameObject low = Place(Enemy(2), 0, -8.95f);
        // Twenty enemies start at x ±10.9, y 100. They must stay within x ±11.05, survive 995
        // frames (19.9 s) and be gone by 1005 (20.1 s).
        GameObject[] high = Enumerable.Range(0, 20).Select(i => Place(Enemy(2), i % 2 == 0 ? 10.9f : -10.9f, 100)).ToArray();
        Run(5);
        Assert.False(Alive(low));
        for (int i = 0; i < 990; i++)
        {
            Run(1);
            Assert.All(high, e => Assert.InRange(e.transform.position.x, -11.05, 11.05));
        }
        Assert.All(high, e => Assert.True(Alive(e)));
        Run(10);
        Assert.All(high, e => Assert.False(Alive(e)));
    }

    [Fact]
    public void EnemiesFireSinglesOrPairsThatFallAndHitTheShip()
    {
        GameObject ship = Game();
        // Enemy1 (ModA) on the left fires a single bullet within 52 frames (1.04 s); Enemy2 (ModB)
        // on the right fires a pair 0.6 apart within 10 more.
        Place(Enemy(0), -5, 5);
        Place(Enemy(1), 5, 5);
        Run(52);
        GameObject single = Assert.Single(Named("EnemyBullet"));
        Assert.True(single.transform.position.x < 0);
        Run(10);
        GameObject[] pair = Named("EnemyBullet").Where(b => b.transform.position.x > 0).ToArray();
        Assert.Equal(2, pair.Length);
        Assert.Equal(0.6f, Math.Abs(pair[1].transform.position.x - pair[0].transform.position.x), 3);
        Assert.True(single.transform.position.y < 4);

        Run(100);
        Assert.False(Alive(single));

        // Placed on the ship, the bullet is at distance 0, under the radii sum 0.2 + 0.5, so the
        // next frame sends OnTriggerEnter2D to both.
        GameObject hit = Place(EnemyBulletPrefab, ship);
        Run(2);
        Assert.False(Alive(hit));
    }

    [Fact]
    public void PlayerBulletsAndRamsDestroyEnemiesAndScore()
    {
        GameObject ship = Game();
        var global = GameObject.Find("BackGround").GetComponent<Global>();
        GameObject bullet = ship.GetComponent<PlayerShooter>().Bullet;
        // Enemy1 has health 1 + 1 % 3 = 2: the first shot leaves 1, and the second destroys it for
        // a score of 1. An enemy rammed into the ship raises the score to 2.
        GameObject enemy = Place(Enemy(0), 0, 3);
        GameObject shot = Place(bullet, enemy);
        Run(2);
        Assert.False(Alive(shot));
        Assert.Equal(1, enemy.GetComponent<EnemyCollision>().health);
        Assert.True(Alive(enemy));

        Place(bullet, enemy);
        Run(2);
        Assert.False(Alive(enemy));
        Assert.Equal(1, global.score);

        GameObject ram = Place(Enemy(0), ship);
        Run(2);
        Assert.False(Alive(ram));
        Assert.Equal(2, global.score);
    }

    [Fact]
    public void ShieldTakesHitsHidesBelowTwoAndRegenerates()
    {
        GameObject ship = Game();
        var sprite = ship.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        // Expected shield drops: 5 to 4 for a bullet, to 2 for a rammed enemy, to 1 with the
        // sprite still shown, then to 0 with it hidden.
        Place(EnemyBulletPrefab, ship);
        Run(2);
        Assert.Equal("Shield Strength: 4", Text(1));
        Place(Enemy(0), ship);
        Run(2);
        Assert.Equal("Shield Strength: 2", Text(1));
        Place(EnemyBulletPrefab, ship);
        Run(2);
        Assert.True(sprite.enabled);
        Place(EnemyBulletPrefab, ship);
        Run(2);
        Assert.Equal("Shield Strength: 0", Text(1));
        Assert.False(sprite.enabled);

        // With hits stopped, 480 more frames (9.6 s) leave the shield at 0, and by 510 (10.2 s) it
        // is back at 1 and shown.
        Run(480);
        Assert.Equal("Shield Strength: 0", Text(1));
        Run(30);
        Assert.Equal("Shield Strength: 1", Text(1));
        Assert.True(sprite.enabled);
    }

    [Fact]
    public void GameOverShowsTheScoreThenTheMenu()
    {
        GameObject ship = Game();
        GameObject.Find("BackGround").GetComponent<Global>().score = 7;
        // Counting the 2 frames of the hit, scene 1 still runs after 147 frames (2.94 s) and the
        // menu is loaded after 157 (3.14 s).
        ship.GetComponent<PlayerCollision>().health = 1;
        Place(EnemyBulletPrefab, ship);
        Run(2);
        var endMessage = GameObject.Find("EndMessage").GetComponent<TextMeshProUGUI>();
        Assert.True(endMessage.enabled);
        Assert.Equal("Game Over, Your Score: 7", endMessage.text);
        Assert.Null(GameObject.Find("Player"));
        Run(145);
        Assert.Equal(1, Host.Scene);
        Run(10);
        Assert.Equal(0, Host.Scene);
        Assert.NotNull(GameObject.Find("Manager"));
    }

    [Fact]
    public void BackdropScrollsAndItsObjectsFallAndLeave()
    {
        Game(generators.Skip(1).ToArray());
        Transform backGround = GameObject.Find("BackGround").transform;
        Run(250);
        Assert.InRange(backGround.position.y, 1.4, 1.6);
        // Set just under 15, the background is expected at exactly 0 one frame later.
        backGround.position = new Vector3(0, 14.999f, 0);
        Run(1);
        Assert.Equal(0, backGround.position.y);

        foreach (var (name, prefab) in new[] { ("Planet", GameObject.Find("PlanetGenerator").GetComponent<PlanetGenerator>().Planets[0]),
            ("Comet", GameObject.Find("CometGenerator").GetComponent<CometGenerator>().Comet[0]),
            ("Aerolite", GameObject.Find("AeroliteGenerator").GetComponent<AeroliteGenerator>().Aerolite[0]) })
        {
            // The EndsWith check drops the generators, whose names share the prefix of their
            // objects.
            GameObject[] seen = Host.Objects.Where(o => o.name.StartsWith(name) && !o.name.EndsWith("Generator")).ToArray();
            Assert.NotEmpty(seen);
            float y = seen[0].transform.position.y;
            Assert.InRange(y, -15, 14);
            Run(1);
            Assert.True(seen[0].transform.position.y < y);

            // Each prefab has a different script type, so dynamic sets the lifetime field. Both
            // copies must be gone within 6 frames (0.12 s) while the older object stays.
            GameObject low = Place(prefab, 0, -14.99f), due = Place(prefab, 0, 0);
            ((dynamic)due.GetComponent<MonoBehaviour>()).time = 0.05f;
            Run(6);
            Assert.False(Alive(low));
            Assert.False(Alive(due));
            Assert.True(Alive(seen[0]));
        }
    }

    [Fact]
    public void MusicPlaysFromTheStartAndGoesOn()
    {
        Game();
        var music = GameObject.Find("BackGround").GetComponent<AudioSource>();
        Run(1);
        Assert.True(music.isPlaying);
        // 2100 frames make 42 s, longer than the longest track of 40 s, so playback must go on
        // past one clip.
        Run(2100);
        Assert.True(music.isPlaying);
    }
}
