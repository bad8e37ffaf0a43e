/*
 * Handles contacts for special enemies while Moving. A Fever hit adds score only when
 * AddDestroyScore is set, and PlayerBody contact kills the enemy only if AttackPlayer(Damage)
 * returns true. Both death paths first call the empty DyingListener hook, which EnemySniper
 * overrides.
 */
using UnityEngine;

public class SpecialEnemyParent : EnemiesParents
{
    // Check Add score property or not
    public bool AddDestroyScore;
    // Damage dealt to the player on contact
    public float Damage;

    void OnTriggerEnter(Collider other)
    {
        if (enemyState == EnemyState.Moving)
        {
            if (other.tag == "Fever")
            {
                if (AddDestroyScore)
                {
                    AddScore();
                }
                
                DyingListener();
                Die();
            }
            else if (other.tag == "PlayerBody")
            {
                if (AttackPlayer(Damage))
                {
                    DyingListener();
                    Die();
                }
            }
        }
    }

    protected virtual void DyingListener()
    {
        
    }
}
