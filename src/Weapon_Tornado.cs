/*
 * Spawns a tornado that steers toward a random point in the background, picking a new one when
 * within 100 units, while its inner transform spins. After seven seconds of running timer it turns
 * off its sphere collider, shrinks to zero over one second and calls Die.
 */
using UnityEngine;

public class Weapon_Tornado : WeaponParent
{
    public  Transform Tf_Tornado ;

    public  float       MovingSpeed = 0.0f;
    public  float       RotateSpeed = 0.0f;

    Transform TfMy ;

    Vector3 TargetPos ;
    Vector3 TmpRot ;

    float DeltaTime ;

    float FinishTime ;

    bool Reduction ;

    void Start()
    {
        TfMy = this.transform ;

        /*
         * 體積
         */
        int Weapon_Tornado_Power = Spawner_Weapons.weapon.Tornado.get() + GetCriticalPower();
        TfMy.localScale = Vector3.one * (0.75f + Weapon_Tornado_Power * 0.06f) ;
        
        TfMy.Rotate( 0f , 0f , Time.deltaTime * -1024f ) ;

        if( Random.Range( 0f , 1f ) < 0.3f ) 
            ZoomCamera( 0.45f , 1.0f , 8.0f ) ;

        FrequentFunction.PlayOneShotAudio( "Audios/Play/Weapons/Tornado" ) ;
        
        PlayVoiceAudio( "Tornado" , 0.5f );

        Reduction = false ;

        DeltaTime = 0f ;

        FinishTime = 7f ;
    }
    
    void FixedUpdate ()
    {
        if( !Mng_Timer.OnTimer )
            return ;

        // Only the z Euler angle of the slerped rotation is kept, so the tornado turns within the
        // plane and then moves along its up axis.
        TmpRot.z = Quaternion.Slerp( TfMy.rotation , 
                                     Quaternion.LookRotation( TargetPos - TfMy.position , -Vector3.forward ) , 
                                     Time.deltaTime * 7.5f ).eulerAngles.z ;
        
        TfMy.eulerAngles = TmpRot;
        
        TfMy.position += TfMy.up * MovingSpeed * Time.deltaTime ;

        Tf_Tornado.Rotate( 0f , 0f , RotateSpeed * Time.deltaTime , Space.Self ) ;

        if( Vector3.Distance( TfMy.position , TargetPos ) < 100f ){
            // TargetPos starts as the zero vector, so the first leg heads to the origin.
            TargetPos = Mng_BG.GetRandomPosInBackGround( 1f ) ;
        }

        DeltaTime += Time.deltaTime ;

        // Reduction keeps BeSmall from running again on later steps.
        if( !Reduction && DeltaTime >= FinishTime ){
            BeSmall();
        }
    }

    void BeSmall (){
        Reduction = true ;

        SphereCollider Sphere_Collider = this.gameObject.GetComponent<SphereCollider>(); 
        if( Sphere_Collider != null)
            Sphere_Collider.enabled = false ;

        iTween.ScaleTo( this.gameObject, iTween.Hash("scale", Vector3.zero,
                                                      "time",1,
                                                      "easeType","linear") ) ;

        Invoke( "Die" , 1.0f ) ;
    }
}
