/*
 * Base class with movement and lifetime helpers for enemies. InitDefaultVariables must run first:
 * it caches the transform the helpers use and sets the working speed. Subclasses aim Direction at
 * the player or a point, then call MoveToDirection. CheckOut, ReserveDie and RotateInParent all
 * end in Die.
 */
using UnityEngine;

public class EnemiesParents: MonoBehaviour
{
	public EnemyType enemyType;
	protected EnemyState enemyState;
	
	public float Speed;
	protected float TmpSpeed;
	protected Transform TfMy;
	protected Vector3 Direction;
	
	protected void InitDefaultVariables()
	{
		TfMy = transform;
		SetTmpSpeed(1f);
	}
	
	protected void SetTmpSpeed(float TmpSpeedRate)
	{
		// The rate scales the inspector speed: Speed 4 with rate 0.5 gives TmpSpeed 2.
		TmpSpeed = Speed * TmpSpeedRate;
	}
	
	protected void LookAtPlayer()
	{
		FrequentFunction.LookAtTarget(TfMy, Player.TfMy.position);
	}
	
	protected void LookAtTarget(Vector3 TargetPos)
	{
		FrequentFunction.LookAtTarget(TfMy, TargetPos);
	}
	
	protected void SetMovingDirectionToPlayer()
	{
		Direction = Player.TfMy.position - transform.position;
		Direction.Normalize();
	}
	
	protected void SetMovingDirection(Vector3 TargetPos)
	{
		Direction = TargetPos - transform.position;
		Direction.Normalize();
	}
	
	protected void MoveToDirection()
	{
		// Movement is also multiplied by Mng_Timer.TimeScale, so a value of 0 holds enemies still.
		TfMy.Translate(Direction * TmpSpeed * Time.deltaTime * Mng_Timer.TimeScale, Space.World);
	}
	
	protected void RotateInParent()
	{
		// Moves in the parent's space at 2.5 times the working speed while the scale eases toward
		// zero; within 15 units of the parent's centre on x, the enemy dies.
		TfMy.Translate(Direction * TmpSpeed * 2.5f * Time.deltaTime, transform.parent);
		TfMy.localScale = Vector3.Lerp(TfMy.localScale, Vector3.zero, Time.deltaTime * 1.5f);
		
		if (TfMy.localScale == Vector3.zero) {
			Die();
		} if (Mathf.Abs(TfMy.localPosition.x) < 15f) {
			if (Setting.OnEffectAudio) {
				Mng_Effect.instance.AS_Suction.Play();
			}
			
			Die();
		}
	}
	
	protected bool AttackPlayer(float TmpDamage)
	{
		return PlayerHealth.instance.OnDamage(TmpDamage);
	}
	
	protected void CheckOut()
	{
		if (!Mng_BG.IsInBackGround(TfMy.position, 1.2f)) {
			Die();
		}
	}
	
	public void AddScore()
	{
		Mng_Score.instance.AddDestroyScore(enemyType);
	}
	
	protected void ReserveDie(float time)
	{
		Invoke("Die", time);
	}
	
	public void Die()
	{
		enemyState = EnemyState.Dead;
		Destroy(gameObject);
	}
}
