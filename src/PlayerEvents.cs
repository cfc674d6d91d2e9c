/*
 * Holds the player's life and mirrors it to a UI slider each frame. Taking damage plays a hit
 * clip, plays a death clip at zero life, and disables PlayerMovement until StopMove re-enables it
 * while life remains.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerEvents : MonoBehaviour
{
    [Header("Vida del jugador")]
    [SerializeField] int maxLife = 100;
    [SerializeField] int currentLife;

    [Header("UI")]
    [SerializeField] Slider lifeSlider;

    public Animator anim;

    void Start()
    {
        currentLife = maxLife;

        if (lifeSlider != null)
        {
            lifeSlider.maxValue = maxLife;
            lifeSlider.value = currentLife;
        }

    }
    void Update()
    {
        if (lifeSlider != null)
            lifeSlider.value = currentLife;
    }
    public void MakeDamage(GameObject otherCollider)
    {
        Enemy enemy = otherCollider.GetComponent<Enemy>();
        if (enemy != null)
        {
            // Deals a fixed 5 damage, and only if the object carries an Enemy component.
            enemy.ReceiveDamage(5);
        }
    }

    public void ReceiveDamage(int received)
    {
        currentLife -= received;
        if (currentLife < 0)
        {
            currentLife = 0;
        }
       anim.Play("Rig_Dano");
        // Called after the hit clip, so at zero life the death clip is the last one requested.
        Death();
       GetComponent<PlayerMovement>().enabled = false;
    }

    void Death()
    {
        if (currentLife <= 0)
        {
            anim.Play("Rig_Muerte");
        }
    }

    public void StopMove()
    {
        if (currentLife > 0)
            GetComponent<PlayerMovement>().enabled = true;
    }
}
