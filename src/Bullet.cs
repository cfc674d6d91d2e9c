/*
 * Projectile that fixes a point just above the player's current position at Start and flies
 * straight to it. It is destroyed when it arrives or when it hits the player, passing its damage
 * to the player's PlayerEvents.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed = 10f;
    public int damage;
    public Vector3 towards;

    void Start()
    {
        Throwed(); 
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, towards, speed * Time.deltaTime);
        if (transform.position == towards)
        {
            Destroy(gameObject);
        }

    }

    public void Throwed()
    {
        Vector3 playerpos = GameObject.Find("Player").transform.position;
        // The target is captured once, so the bullet does not follow the player's later movement.
        towards = playerpos + new Vector3(0, .7f, 0);

    }

    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GameObject.Find("Player").GetComponent<PlayerEvents>().ReceiveDamage(damage);
            Destroy(gameObject);

        }
    }

}
