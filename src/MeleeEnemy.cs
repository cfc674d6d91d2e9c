/*
 * Enemy that chases the player with its NavMeshAgent until within attackRange. It then stops and
 * damages the player's PlayerEvents at most once per attackCooldown.
 */
using UnityEngine;


public class MeleeEnemy : Enemy
{
    public float attackRange = 2f;
    public float attackCooldown = 1.5f;

    private float lastAttackTime;
    public int damage = 5;

    private float distance;

    public PlayerEvents playerEvents;
    public override void Start()
    {
        base.Start();
        playerEvents = GameObject.Find("Player").GetComponent<PlayerEvents>();
    }

    public override void TargetPlayer()
    {
        distance = Vector3.Distance(transform.position, player.position);

        if (distance > attackRange)
        {
            agent.isStopped = false;
            agent.SetDestination(player.position);
        }
        else
        {
            agent.isStopped = true;

            // lastAttackTime starts at 0, so the first strike can land as soon as game time passes
            // the cooldown.
            if (Time.time - lastAttackTime >= attackCooldown)
            {
                Attack();
                lastAttackTime = Time.time;
            }
        }
    }

    public void Attack()
    {
        // distance is the value cached by the last TargetPlayer call.
        if (distance <= attackRange)
        {
            playerEvents.ReceiveDamage(damage);

        }
    }
}
