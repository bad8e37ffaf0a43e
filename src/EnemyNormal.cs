/*
 * A normal enemy gets a random speed factor on start and, unless it is already caught in a
 * whirlpool or tornado, heads for the player. While Moving, leaving the background area respawns
 * it on the background edge if it is counted, and otherwise kills it. Count and OnDestroy keep
 * Spawner_Enemies.CountOfCurrentNormalEnemies in step with IsCounted.
 */
using UnityEngine;
/// <summary>
/// "난류" 무차별 적들 전방위 돌진, 출몰 적 카운트
/// </summary>
public class EnemyNormal : NormalEnemyParent
{
	void Start()
    {
        InitDefaultVariables();
        StartMoving();
	}

    public void Count()
    {
        Spawner_Enemies.CountOfCurrentNormalEnemies++;
        IsCounted = true;
    }

    private void StartMoving()
    {       
        SetTmpSpeed(Random.Range(0.9f, 1f));

        // The speed is set before this return, so captured enemies get it too.
        if (enemyState == EnemyState.InWhirlpool || enemyState == EnemyState.InTornado)
        {
            return;
        }

        LookAtPlayer();
        SetMovingDirectionToPlayer();
    }
	
	void FixedUpdate()
    {
        if (enemyState == EnemyState.Moving)
        {
            MoveToDirection();

            if (!Mng_BG.IsInBackGround(TfMy.position, 1.1f))
            {
                if (IsCounted)
                {
                    Respawn();
                }
                else
                {
                    Die();
                }       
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

    void OnDestroy()
    {
        if (IsCounted)
        {
            Spawner_Enemies.CountOfCurrentNormalEnemies--;
        }
    }

    private void Respawn()
    {
        // StartMoving runs again, so a respawned enemy gets a new speed and aims at the player's
        // current position.
        TfMy.position = Mng_BG.GetRandomPosAtBackGroundEdge(1.05f);
        StartMoving();
    }
}
