/*
 * Has no Start, so callers must call Init with a target point; Init faces that point and heads
 * toward it. When it dies through the parent's contact paths it plays a shot sound and spawns a
 * blast effect. On destroy its particle system is unparented, stops emitting and is destroyed 3
 * seconds later.
 */
using UnityEngine;
/// <summary>
/// 플레이어 중심 랜덤 각도 멀리 벗어나면 자폭
/// </summary>
public class EnemySniper : SpecialEnemyParent
{

    public ParticleSystem particleSystem;

    public void Init(Vector3 LookAtPos)
    {
        InitDefaultVariables();
        LookAtTarget(LookAtPos);
        SetMovingDirection(LookAtPos);
        
        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Sniper_Flying");
    }

	void FixedUpdate()
    {
        MoveToDirection();
        CheckOut();
	}

    protected override void DyingListener()
    {
        FrequentFunction.PlayOneShotAudio("Audios/Play/Enemies/Sniper_Shot");
        Instantiate(Resources.Load("Prefabs/Play/Effects/SniperBomb"), gameObject.transform.position, Quaternion.identity);
    }

    void OnDestroy()
    {
        particleSystem.enableEmission = false;
        particleSystem.transform.parent = null;
        ReserveDestroy tmpRD = particleSystem.gameObject.AddComponent<ReserveDestroy>();

        if (tmpRD != null)
        {
            tmpRD.Init(3f);
        }
    }
}
