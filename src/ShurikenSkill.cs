/*
 * Applies the sword's damage to any monster, enemy or beast collider that enters this skill's
 * trigger.
 */
using UnityEngine;
using EZObjectPools;

public class ShurikenSkill : Skill
{
    public Sword sword;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Monster"))
        {
            other.GetComponent<Monster>().onHitted(sword.damage);
        }
        else if (other.CompareTag("Enemy"))
        {
            other.GetComponent<EnemyBase>().onHitted(sword.damage);
        }
        else if (other.CompareTag("Beast"))
        {
            // A Beast collider's Monster component is fetched from its parent transform.
            other.gameObject.transform.parent.GetComponent<Monster>().onHitted(sword.damage);
        }
    }
}
