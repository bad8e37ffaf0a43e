/*
 * Slows the game timer for three seconds by subtracting a power-based amount from the time scale.
 * Meanwhile it grows a sprite near the player while that sprite is visible, and it adds the same
 * amount back when it dies.
 */
using UnityEngine;

public class Weapon_Timer : WeaponParent
{
    public PackedSprite PS ;

    public  float TimeOfFadeOut = 0f ;

    public  float SpeedOfEnlarge = 0f ;

    float TmpSize ;

    float TimeScale ;

    bool StopTimer ;

    float DeltaTime ;

    float FinishTime ;

    AudioSource AS_Timer ;

    void Start()
    {
        /*
         * 時光靜止武器連同 互斥武器
         */
        RemoveSameWeapon();

        PS.transform.position = Player.TfMy.TransformPoint( 0f , 0f , -15f ) ;
        
        PS.transform.localScale = Vector3.zero ;

        int Weapon_Timer_Power = Spawner_Weapons.weapon.Timer.get() + GetCriticalPower();
        // Power 10 gives 0.45 + 0.25 = 0.70 taken off the time scale.
        TimeScale = 0.45f + Weapon_Timer_Power * 0.025f ;

        Mng_Timer.AddTimeScale( -TimeScale );

        StopTimer = true ;

        DeltaTime = 0f ;

        FinishTime = 3f ;

        TmpSize = 0f ;
        
        RenderingEffect.instance.FadeOut( PS , TimeOfFadeOut ) ;

        if( Setting.OnEffectAudio ){
            AS_Timer = AddAudioSource( "Audios/Play/Weapons/Timer" , 0.5f , true ) ;
            AS_Timer.Play() ;
        }
    }

    void FixedUpdate ()
    {
        if( !Mng_Timer.OnTimer )
            return ;

        // DeltaTime advances only on steps where Mng_Timer.OnTimer is true, so the three seconds
        // are counted only over those steps.
        DeltaTime += Time.deltaTime ;

        if( DeltaTime >= FinishTime )
            Die();

        if( PS.Color.a > 0f ){
            
            TmpSize += Time.deltaTime * SpeedOfEnlarge ;

            PS.transform.localScale = Vector3.one * TmpSize;
        }
    }

    protected override void DyingListener (){

        // StopTimer is set in Start, so the restore matches the earlier subtraction exactly.
        if( StopTimer ){
            Mng_Timer.AddTimeScale( TimeScale );
        }
    }
}
