/*
 * Builds one level with a player, two kinds of enemy, an enemy spawner, a fall checkpoint, a door
 * to "Nivel2" and a pool of water, then plays 18 simulated seconds and prints the state after
 * each. The top-level statements do the player's and the animation events' part: at set seconds
 * they press virtual inputs, call the player's hooks or move the player by hand. GameScene
 * assembles each object in the order its components need and returns the component the caller
 * drives.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part: Unity would load the scene from its file and send the animation events.
Host.NewScene();
var player = GameScene.MakePlayer(Vector3.zero);
var anim = player.anim;
var slider = GameObject.Find("LifeSlider").GetComponent<Slider>();
var melee = GameScene.MakeMelee(new Vector3(3, 0, 6));
GameScene.MakeRanged(new Vector3(-4, 0, 4));
GameScene.MakeSpawner(new Vector3(0, 0, 30));
GameScene.MakeCheckpoint(player.transform, new Vector3(0, 0, 20));
GameScene.MakeSceneChange(new Vector3(0, 0, 40), "Nivel2");
GameScene.MakeWater(new Vector3(6, 0, 0));
// Five frames of 0.02 s let every behaviour get Start before any input arrives, and they put
// Time.time 0.1 s ahead of the loop's second, so the first print reads 1.1s.
Host.Run(0.1f);
// Each pass is one second: that second's scripted actions, then two halves of 25 frames.
for (int second = 1; second <= 18; second++)
{
    if (second == 1)
        VirtualDevice.Perform("Jump");
    if (second == 2)
    {
        VirtualDevice.Perform("Attack");
        // The blow's animation event names what it touched.
        player.MakeDamage(melee.gameObject);
        Console.WriteLine($"attack: {anim.playing}, melee life {melee.currentLife}");
    }
    if (second == 5)
        VirtualDevice.Perform("Move", new Vector2(0, 1));
    // The player drops through a gap in the floor.
    if (second == 9)
        player.transform.position += new Vector3(0, -11, 0);
    Host.Run(0.5f);
    // Sampled between the halves so StopMove lands mid-second; the sampled name is also the one
    // printed.
    string playing = anim.playing;
    // The end of "Rig_Dano" calls StopMove as an animation event.
    if (playing == "Rig_Dano")
        player.StopMove();
    Host.Run(0.5f);
    Console.WriteLine($"{Time.time,4:F1}s player {player.transform.position} life {slider.value} {playing}, " +
        $"enemies {UnityEngine.Object.FindObjectsOfType<Enemy>().Length}, scene '{SceneManager.GetActiveScene().name}'");
}

// Builds the scene's objects as the Unity scene holds them; the tests build theirs with it too.
public static class GameScene
{
    public static PlayerEvents MakePlayer(Vector3 position)
    {
        var camera = At("Main Camera", position + new Vector3(0, 3, -6)).transform;
        camera.LookAt(position);
        var player = At("Player", position);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<Animator>();
        // On an object already in the scene, AddComponent sends Awake and OnEnable at once, so
        // fields assigned after it, here and in the other builders, are first seen from Start on.
        player.AddComponent<PlayerMovement>().cameraTransform = camera;
        var events = player.AddComponent<PlayerEvents>();
        events.anim = player.GetComponent<Animator>();
        Host.SetField(events, "lifeSlider", new GameObject("LifeSlider").AddComponent<Slider>());
        return events;
    }

    public static MeleeEnemy MakeMelee(Vector3 position)
    {
        var enemy = At("Melee", position);
        enemy.AddComponent<NavMeshAgent>();
        return enemy.AddComponent<MeleeEnemy>();
    }

    public static RangeEnemy MakeRanged(Vector3 position)
    {
        // A prefab stays outside the scene, so this bullet neither updates nor collides until it
        // is cloned; its damage of 10 is the 100 to 90 drop EnemyTests expects.
        var bullet = Host.Prefab("Bullet");
        bullet.AddComponent<SphereCollider>();
        bullet.AddComponent<Bullet>().damage = 10;
        var enemy = At("Ranged", position);
        enemy.AddComponent<NavMeshAgent>();
        var ranged = enemy.AddComponent<RangeEnemy>();
        ranged.bullet = bullet;
        ranged.grab = At("Grab", position + new Vector3(0, 1, 0)).transform;
        return ranged;
    }

    public static Spawner MakeSpawner(Vector3 position)
    {
        // As a prefab, the template enemy never acts and FindObjectsOfType does not count it, so
        // only enemies in the scene show in the printed count.
        var prefab = Host.Prefab("Enemy");
        prefab.AddComponent<NavMeshAgent>();
        prefab.AddComponent<MeleeEnemy>();
        var spawner = At("Spawner", position).AddComponent<Spawner>();
        spawner.enemyPrefab = prefab;
        return spawner;
    }

    public static Cheakpoint MakeCheckpoint(Transform player, Vector3 spawnPosition)
    {
        var checkpoint = new GameObject("Checkpoint").AddComponent<Cheakpoint>();
        checkpoint.player = player;
        checkpoint.spawnPoint = At("SpawnPoint", spawnPosition).transform;
        return checkpoint;
    }

    public static WaterImpact MakeWater(Vector3 position)
    {
        var water = At("Water", position);
        var trigger = water.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = 2f;
        var renderer = water.AddComponent<Renderer>();
        renderer.material = new Material();
        renderer.material.SetColor("_ShallowColor", new Color(0f, 0.6f, 0.8f, 1f));
        renderer.material.SetColor("_DeepColor", new Color(0f, 0.2f, 0.4f, 1f));
        var impact = water.AddComponent<WaterImpact>();
        impact.waterRenderer = renderer;
        impact.splashParticles = new GameObject("Splash").AddComponent<ParticleSystem>();
        return impact;
    }

    public static ChangeScene MakeSceneChange(Vector3 position, string sceneName)
    {
        var particles = Host.Prefab("Portal").AddComponent<ParticleSystem>();
        particles.main.duration = 1f;
        particles.main.startLifetime.constantMax = 0.5f;
        var door = At("Door", position);
        door.AddComponent<SphereCollider>().isTrigger = true;
        var change = door.AddComponent<ChangeScene>();
        change.nombreEscena = sceneName;
        change.particulaPrefab = particles;
        return change;
    }

    public static GameObject At(string name, Vector3 position)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject;
    }
}
