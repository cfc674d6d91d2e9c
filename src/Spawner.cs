/*
 * Spawns enemy prefabs around itself once the player comes within detection. On the first approach
 * it spawns a full wave of maxEnemies, then one replacement per spawnCooldown while fewer are
 * alive. It tracks its spawns in a list and can be destroyed by damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{
    [Header("Spawner Settings")]
    public bool active;
    public int life = 100;
    public int maxEnemies = 4;
    public float detection = 10f;
    public float spawnCooldown = 5f;

    [Header("References")]
    public GameObject enemyPrefab;

    private List<GameObject> enemies = new List<GameObject>();
    private Transform player;

    private float cooldownTimer;

    void Start()
    {
        player = GameObject.Find("Player").transform;
    }

    void Update()
    {
        // Destroyed enemies compare equal to null in Unity, so this keeps Count equal to the live
        // spawns.
        enemies.RemoveAll(e => e == null);

        float distance = Vector3.Distance(transform.position, player.position);
        if (distance >= detection)
        {
            return;
        }
    
        // If active starts true, the initial wave is skipped.
        if (!active)
        {
            SpawnInitialWave();
            active = true;
            return;
        }

        if (enemies.Count < maxEnemies)
        {
            // The timer starts at 0 and runs only while below the cap with the player near, so the
            // first refill is immediate.
            cooldownTimer -= Time.deltaTime;

            if (cooldownTimer <= 0f)
            {
                SpawnEnemy();
                cooldownTimer = spawnCooldown;
            }
        }
    }

    void SpawnInitialWave()
    {
        for (int i = 0; i < maxEnemies; i++)
        {
            SpawnEnemy();
        }
    }

    void SpawnEnemy()
    {
        // Picks a random point within a circle of radius detection on the XZ plane, at the
        // spawner's height.
        Vector2 randomOffset = Random.insideUnitCircle * detection;
        Vector3 spawnPos = new Vector3(
            transform.position.x + randomOffset.x,
            transform.position.y,
            transform.position.z + randomOffset.y
        );

        GameObject enemy = Instantiate(
            enemyPrefab,
            spawnPos,
            Quaternion.identity
        );

        enemies.Add(enemy);
    }

    public void ReceiveDamage(int received)
    {
        life -= received;
        if (life <= 0)
        {
            Destroy(gameObject);
        }
    }
}
