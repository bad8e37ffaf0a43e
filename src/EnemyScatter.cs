/*
 * Moves in the direction set toward the player at spawn while spinning at RotationSpeed degrees
 * per scaled second. Once per IntervalTimeFire of scaled time it plays its sound (when effect
 * audio is on) and spawns a mini projectile with its current rotation. CheckOut runs each step.
 */
using UnityEngine;
/// <summary>
/// 회전하는 동안 미사일 출격
/// </summary>
public class EnemyScatter : SpecialEnemyParent
{
    public float RotationSpeed;
    public GameObject Pf_MissileScatterMini;
    public float IntervalTimeFire;
    private float DeltaTimeFire = 0f;  // 시간 체크
    private AudioSource EffectAudioSource;
	
	void Start()
	{
        InitDefaultVariables();
        LookAtPlayer();
        SetMovingDirectionToPlayer();
        InitAudio();
	}
	
    private void InitAudio()
    {
        EffectAudioSource = gameObject.AddComponent("AudioSource") as AudioSource;
        EffectAudioSource.clip = (AudioClip)Resources.Load("Audios/Play/Enemies/Scatters", typeof(AudioClip));
        EffectAudioSource.panLevel = 0;
        EffectAudioSource.loop = false;
        EffectAudioSource.volume = 1f;
        EffectAudioSource.playOnAwake = false;
    }

	void FixedUpdate()
	{
        MoveToDirection();
        TfMy.Rotate(0f, 0f, Time.deltaTime * Mng_Timer.TimeScale * RotationSpeed);

        DeltaTimeFire += Time.deltaTime * Mng_Timer.TimeScale;

        if (DeltaTimeFire >= IntervalTimeFire)
        {
            Fire();
            DeltaTimeFire = 0;
        }

        CheckOut();
	}

    private void Fire()
    {
        if (Setting.OnEffectAudio)
        {
            EffectAudioSource.Play();
        }

        // The spawn rotation is the current spin angle, so successive shots leave at different
        // angles.
        EtcSpriteManager.SM.CreateSprite(Pf_MissileScatterMini, TfMy.position, TfMy.rotation);
    }
}
