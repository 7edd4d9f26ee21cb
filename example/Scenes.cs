/*
 * Registers with Host one builder per scene: index 0 adds the single Manager object, and index 1
 * runs Game. Host.Load clears the running scene and calls the builder for its index. Game lays out
 * the background, the canvas texts, the ship and four generators, adding each root with Host.Add,
 * which also adds every child parented before it. Bullets, enemies and backdrop objects are built
 * as prefabs but never added, so they take no part in frames until a script or test copies them
 * with Instantiate.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;

// The two scenes that the scripts load, built in code as the Unity editor would have laid them out.
public static class Scenes
{
    public static void Register()
    {
        Host.Scenes[0] = () => Host.Add(new GameObject("Manager", new Manager()));
        Host.Scenes[1] = Game;
    }

    static void Game()
    {
        // Track i lasts 20 + 5i seconds, so the four clips run 25, 30, 35 and 40 s.
        Host.Add(new GameObject("BackGround", new Global(), new BackGround(), new EndGame(), new AudioSource(),
            new BGM { AudioClips = Enumerable.Range(1, 4).Select(i => new AudioClip { name = "Track" + i, length = 20 + 5 * i }).ToArray(), bgmVolume = 0.5f }));

        var canvas = new GameObject("Canvas");
        foreach (var (name, text) in new[] { ("EndMessage", "Game Over"), ("ShieldStrength", "Shield Strength: 5"), ("Ammo", "Ammo: 10") })
        {
            // Child order fixes the indices that tests read: 0 EndMessage, 1 ShieldStrength, 2
            // Ammo.
            new GameObject(name, new TextMeshProUGUI { text = text }).transform.SetParent(canvas.transform);
        }
        Host.Add(canvas);

        var playerBullet = new GameObject("PlayerBullet", new Collider2D { radius = 0.2f }, new PlayerBullets { time = 2, Speed = 15 }) { tag = "PlayerBullet" };
        var enemyBullet = new GameObject("EnemyBullet", new Collider2D { radius = 0.2f }, new EnemyBullet { time = 5, Speed = 6 }) { tag = "EnemyBullet" };
        var player = new GameObject("Player", new Collider2D(), new AudioSource(), new PlayerControll(), new PlayerCollision(),
            new PlayerShooter { Bullet = playerBullet, shot = new AudioClip { name = "Shot", length = 0.3f }, shotVolume = 1 }) { tag = "Player" };
        player.transform.position = new Vector3(0, -5, 0);
        new GameObject("Shield", new SpriteRenderer()).transform.SetParent(player.transform);
        Host.Add(player);

        // Enemy i gets health 1 + i % 3, giving 2, 3, 1, 2, 3, 1 for Enemy1 to Enemy6. Odd i get
        // EnemyAttackModA and even i get EnemyAttackModB, and all share the one enemy bullet
        // prefab.
        Host.Add(new GameObject("EnemyGenerator", new EnemyGenerator
        {
            Enemies = Enumerable.Range(1, 6).Select(i => new GameObject("Enemy" + i, new Collider2D { radius = 0.6f }, new EnemyMovements(),
                new EnemyCollision { health = 1 + i % 3 }, i % 2 == 1 ? new EnemyAttackModA { Bullet = enemyBullet } : new EnemyAttackModB { Bullet = enemyBullet }) { tag = "Enemy" }).ToArray(),
            timeA = 1, timeB = 2, X1 = -10, X2 = 10
        }));
        Host.Add(new GameObject("PlanetGenerator", new PlanetGenerator { Planets = Backdrop("Planet", 4, () => new Planet { time = 40, Speed = 1.5f }), timeA = 2, X1 = -10, X2 = 9, Y = 14 }));
        Host.Add(new GameObject("CometGenerator", new CometGenerator { Comet = Backdrop("Comet", 2, () => new Comet { time = 40, Speed = 5 }), timeA = 4, X1 = -10, X2 = 9, Y = 14 }));
        Host.Add(new GameObject("AeroliteGenerator", new AeroliteGenerator { Aerolite = Backdrop("Aerolite", 3, () => new Aerolite { time = 40, Speed = 3 }), timeA = 3, X1 = -10, X2 = 9, Y = 14 }));
    }

    // Planets, comets and aerolites: a script with a lifetime and a speed, no collider.
    static GameObject[] Backdrop(string name, int count, Func<Component> part) =>
        Enumerable.Range(1, count).Select(i => new GameObject(name + i, part())).ToArray();
}
