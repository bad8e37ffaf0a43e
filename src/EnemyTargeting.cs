/*
 * Dashes at the player's position taken at each Shot. After covering that distance it spins in
 * place at 2048 degrees per scaled second for just over 0.75 scaled seconds, then aims again.
 */
using UnityEngine;

/// <summary>
/// 플레이어를 향해 돌진, 플레이어 위치를 지날 때마다 회전 후 다시 조준 (3번)
/// </summary>

public class EnemyTargeting : SpecialEnemyParent
{
    private bool IsRotation;
    private Vector3 StartingPos = new Vector3();
    private float Distance = 0f;
    private int TurningCnt = 0;
    private float DeltaTime = 0f;		// 회전 시간 계산 변수
    
  	void Start()
    {
        InitDefaultVariables();
        Shot();
	}

    private void Shot()
    {
        IsRotation = false;
        LookAtPlayer();

        StartingPos = TfMy.position;
        Direction = Player.TfMy.position - StartingPos;
        Distance = Direction.magnitude;
        Direction.Normalize();

        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Targeting_Shot");
    }
	
    void FixedUpdate()
    {
        if (IsRotation)
        {
            // Nothing moves while spinning.
            TfMy.Rotate(0f, 0f, Time.deltaTime * Mng_Timer.TimeScale * 2048f);
            DeltaTime += Time.deltaTime * Mng_Timer.TimeScale;

            if (DeltaTime > 0.75f)
            {
                DeltaTime = 0f;
                Shot();
            }
        }
        else
        {
            MoveToDirection();

            // Only three turns happen. After the third spin TurningCnt is 3, so the fourth dash
            // skips the distance test and goes on until CheckOut.
            if (TurningCnt < 3)
            {
                if (Vector3.Distance(TfMy.position, StartingPos) >= Distance)
                {
                    IsRotation = true;
                    TurningCnt++;
                    FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Targeting_Rotation");
                }
            }
            else
            {
                CheckOut();
            }
        }
    }
}
