/*
 * Creates an enemy that faces the player on start and sets its movement toward them. Every physics
 * step it turns to face the player again, moves, and spawns the mini enemy prefab at its own
 * position and rotation once per IntervalTimeFire of scaled time. Its sound plays with each shot
 * only while Setting.OnEffectAudio is on.
 */
using UnityEngine;

/// <summary>
/// 미사일 전송
/// 플레이어를 향해 방향 변경
/// </summary>
public class Enemy007 : SpecialEnemyParent
{
    public GameObject Pf_Enemy007Mini;
    private AudioSource EffectAudioSource;
    public float IntervalTimeFire;
    private float DeltaTimeFire = 0f;  // 시간 체크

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
        EffectAudioSource.clip = (AudioClip)Resources.Load("Audios/Play/Enemies/007", typeof(AudioClip));
        EffectAudioSource.panLevel = 0;
        EffectAudioSource.loop = false;
        EffectAudioSource.volume = 1f;
        EffectAudioSource.playOnAwake = false;
    }

    void FixedUpdate()
    {
        LookAtPlayer();
        MoveToDirection();

        DeltaTimeFire += Time.deltaTime * Mng_Timer.TimeScale;

        if (DeltaTimeFire >= IntervalTimeFire)
        {
            Fire();
            // Resetting to 0 rather than subtracting the interval drops any time that ran past it.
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

        EtcSpriteManager.SM.CreateSprite(Pf_Enemy007Mini, TfMy.position, TfMy.rotation);
    }
}
