/*
 * Damages the player by the endless boss's attack value whenever a Player-tagged collider enters
 * this trigger.
 */
using UnityEngine;

public class InfiniteBossTrajectory : MonoBehaviour
{
    Samurai player;
    long damage;
    void Awake()
    {
        damage = LevelDesign.getInfiniteBossAttack();
        player = GameObject.FindWithTag("Player").GetComponent<Samurai>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            player.onHitted(damage);
        }
    }
}
