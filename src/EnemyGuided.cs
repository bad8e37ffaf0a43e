using UnityEngine;
/// <summary>
/// 플레이어를 향해 유도하며 돌진(유도 리밋 시간)
/// </summary>
public class EnemyGuided : SpecialEnemyParent
{
    public float TimeToLive;    // 유도 지속 시간
    private float DeltaTime = 0f;      // 경과 시간 계산 변수
    public float RotationDamping;   // 회전 비율
    private Quaternion QuaterRotation;

	void Start()
    {
        InitDefaultVariables();
        LookAtPlayer();
        SetMovingDirectionToPlayer();

        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Guided");
	}
	
	void FixedUpdate()
    {
        // Moves along its own facing rather than Direction, so the turning below steers the path.
        TfMy.Translate(TfMy.up * TmpSpeed * Time.deltaTime * Mng_Timer.TimeScale, Space.World);

        // The -forward up vector suits a 2D sprite whose up axis points at the target.
        QuaterRotation = Quaternion.LookRotation(Player.TfMy.position - TfMy.position, -Vector3.forward);
        QuaterRotation = Quaternion.Slerp(TfMy.rotation, QuaterRotation, Time.deltaTime * Mng_Timer.TimeScale * RotationDamping);
        // Zeroing x and y keeps only the z-plane turn; the quaternion is written back without
        // renormalising.
        QuaterRotation.x = 0f;
        QuaterRotation.y = 0f;
        TfMy.rotation = QuaterRotation;

        DeltaTime += Time.deltaTime * Mng_Timer.TimeScale;

        // Self-destructs after homing for TimeToLive of game-scaled time, hit or miss.
        if (DeltaTime >= TimeToLive)        // 유도 리밋 타임일 경우
        {
            Die();      // 자폭
        }
	}
}
