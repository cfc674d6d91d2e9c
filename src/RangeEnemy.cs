/*
 * Enemy that, while the player is in range, stands still and turns to face the player. It spawns a
 * bullet at grab every attackCooldown seconds, and the bullet aims itself.
 */
using UnityEngine;

public class RangeEnemy : Enemy
{
    public GameObject bullet;
    public float attackCooldown = 3f;
    public Transform grab;

    [SerializeField]
    private float lastAttackTime;
    public override void TargetPlayer()
    {
        agent.isStopped = true;
        if (Time.time - lastAttackTime >= attackCooldown)
        {
            transform.LookAt(player.position);
            Attack();
            lastAttackTime = Time.time;
        }
    }

    public void Attack()
    {
        Instantiate(bullet, grab.position, grab.rotation);
    }


}
