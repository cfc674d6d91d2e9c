/*
 * Base enemy. At Start it finds the Player object and its own NavMeshAgent. Each frame it calls
 * the overridable TargetPlayer while the player is within detectPlayer, and it destroys itself
 * when damage brings its life to zero.
 */
using UnityEngine;
using UnityEngine.AI;
public class Enemy : MonoBehaviour
{
    public int currentLife;

    public int maxLife = 100;

    public float detectPlayer = 10f;

    public Transform player;

    public NavMeshAgent agent;
    public Animator anim;

    public virtual void Start()
    {
        currentLife = maxLife;
        player = GameObject.Find("Player").transform;
        agent = GetComponent<NavMeshAgent>();
    }

    public virtual void Update()
    {
        if(Vector3.Distance(transform.position, player.position) <= detectPlayer)
        {
            TargetPlayer();
        }
    }

    public virtual void TargetPlayer()
    {

    }

    public virtual void ReceiveDamage(int received)
    {
        // With maxLife 100 and hits of 5, the twentieth hit reaches 0 and calls Die.
        currentLife -= received;
        if (currentLife <= 0)
        {
            Die();
        }
    }

    protected virtual void Die()
    {
        Destroy(gameObject);

    }
}
