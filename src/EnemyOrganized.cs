/*
 * Moves along its spawn up vector and dies once outside the background area, with no respawn and
 * no counting. An Iced one waits until it has no parent before it moves again, and a captured one
 * calls RotateInParent.
 */
using UnityEngine;

public class EnemyOrganized : NormalEnemyParent
{
	void Start()
    {
        InitDefaultVariables();
        Direction = TfMy.up;
	}
	
	void FixedUpdate()
    {
        if (enemyState == EnemyState.Moving)
        {
            MoveToDirection();
            
            if (!Mng_BG.IsInBackGround(TfMy.position, 1.1f))
            {
                Die();
            }
        }
        else if (enemyState == EnemyState.Iced)
        {
            if (TfMy.parent == null)
            {
                enemyState = EnemyState.Moving;
            }
        }
        else if (enemyState == EnemyState.InTornado
            || enemyState == EnemyState.InWhirlpool)
        {
            RotateInParent();
        }
	}
}
