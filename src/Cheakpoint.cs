/*
 * Each frame, returns the player to the spawn point once it falls below y = -spawnValue, then
 * syncs physics so colliders see the move.
 */
using UnityEngine;

public class Cheakpoint : MonoBehaviour
{
    public Transform player;
    public Transform spawnPoint;
    public float spawnValue = 10f;
    void Update()
    {
        if (player.position.y < -spawnValue)
        {
            RespawnPlayer();
        }
    }

    void RespawnPlayer()
    {
        player.position = spawnPoint.position;
        Physics.SyncTransforms();
    }
}
