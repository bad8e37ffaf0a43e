/*
 * Reacts to trigger contacts according to the enemy's state and the other collider's tag. While
 * Moving, most weapon tags spawn a hit effect, add score and kill the enemy. Ice sets Iced, while
 * tornado and whirlpool capture the enemy by parenting it to the weapon, scoring once and removing
 * its collider. Player contact deals 0.4 damage and, if AttackPlayer returns true, plays an attack
 * animation before dying.
 */
using UnityEngine;
using System.Collections;

public class NormalEnemyParent : EnemiesParents
{
    /// <summary>
    /// Set by EnemyNormal.Count. EnemyNormal reads it to choose respawn over death and to decrement
    /// the live count on destroy.
    /// </summary>
    protected bool IsCounted = false;

    void OnTriggerEnter(Collider other)
    {
        if (enemyState == EnemyState.Moving)
        {
            if (other.tag == "Fever"
                || other.tag == "WeaponFire"
                || other.tag == "WeaponBomb")
            {
                Mng_Effect.instance.CreateParticle_BlackAsh(gameObject.transform.position,
                    other.transform.position);
                AddScore();
                Die();
            }
            else if (other.tag == "WeaponIce")
            {
                enemyState = EnemyState.Iced;
                Mng_Effect.instance.CreateParticle_IceCube(transform);
            }
            else if (other.tag == "WeaponTornado")
            {
                enemyState = EnemyState.InTornado;
                transform.parent = other.transform;
                // Direction is in the parent's local space, pointing from the enemy toward the
                // weapon's centre at the enemy's depth. A local position of (3, 4, 0) gives (-0.6,
                // -0.8, 0).
                Direction = new Vector3(0f, 0f, transform.localPosition.z) - transform.localPosition;
                Direction.Normalize();
                AddScore();
                // Removing the collider ends further trigger events, so a captured enemy scores
                // only once.
                if (collider != null)
                {
                    Destroy(collider);
                }
            }
            else if (other.tag == "WeaponWhirlpool")
            {
                enemyState = EnemyState.InWhirlpool;
                transform.parent = other.transform;
                Direction = new Vector3(0f, 0f, transform.localPosition.z) - transform.localPosition;
                Direction.Normalize();
                AddScore();
                if (collider != null)
                {
                    Destroy(collider);
                }
            }
            else if (other.tag == "WeaponElectricity")
            {
                Vector3 tmpClosePos = gameObject.transform.position;

                // The effect's end point keeps the enemy's position on one axis and takes the
                // weapon's on the other. With a z rotation of exactly 0, an enemy at (5, 2) and a
                // weapon at (1, 7) give (1, 2). Any other rotation keeps x and takes the weapon's
                // y.
                if (other.transform.eulerAngles.z == 0f)
                {
                    tmpClosePos.x = other.transform.position.x;
                }
                else
                {
                    tmpClosePos.y = other.transform.position.y;
                }
                Mng_Effect.instance.CreateParticle_Electricity(gameObject.transform.position, tmpClosePos);
                AddScore();
                Die();
            }
            else if (other.tag == "WeaponHarpoon"
                || other.tag == "WeaponLaser"
                || other.tag == "WeaponShark"
                || other.tag == "WeaponPowerShot")
            {
                Mng_Effect.instance.CreateParticle_HitWhite(gameObject.transform.position);
                AddScore();
                Die();
            }
            else if (other.tag == "PlayerBody")
            {
                if (AttackPlayer(0.4f))
                {
                    var tmpPS = gameObject.GetComponent<PackedSprite>();
                    // Uses sprite animation 1 as the attack clip; a sprite without one dies at
                    // once.
                    if (tmpPS != null && tmpPS.animations.Length > 1)
                    {
                        enemyState = EnemyState.Attack;
                        SphereCollider tmpCol = gameObject.GetComponent<SphereCollider>();
                        if (tmpCol != null)
                        {
                            tmpCol.enabled = false;
                        }

                        tmpPS.PlayAnim(1);
                        // For a clip of length t, FadeOut waits t/2 and then calls
                        // RenderingEffect.instance.FadeOut with t/2, and ReserveDie gets t.
                        float tmpAnimTime = tmpPS.animations[1].GetLength();
                        StartCoroutine(FadeOut(tmpPS, tmpAnimTime));
                        ReserveDie(tmpAnimTime);
                    }
                    else
                    {
                        Die();
                    }
                }
            }
        }
        else if (enemyState == EnemyState.Iced)
        {
            if (other.tag == "PlayerLarge"
                || other.tag == "Fever"
                || other.tag == "WeaponFire"
                || other.tag == "WeaponBomb"
                || other.tag == "WeaponElectricity"
                || other.tag == "WeaponHarpoon"
                || other.tag == "WeaponLaser"
                || other.tag == "WeaponShark"
                || other.tag == "WeaponPowerShot")
            {
                // Once the parent is gone, the subclasses return the enemy to Moving, so only a
                // still-parented Iced enemy can be shattered here.
                if (transform.parent != null)
                {
                    Mng_Effect.instance.CreateParticle_IcePowder(gameObject.transform.position);
                    AddScore();
                    Die();
                }
            }
        }
    }

    private IEnumerator FadeOut(PackedSprite TmpPS, float AnimTime)
    {
        yield return new WaitForSeconds(AnimTime * 0.5f);
        RenderingEffect.instance.FadeOut(TmpPS, AnimTime * 0.5f);
    }
}
