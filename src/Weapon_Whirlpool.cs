/*
 * Opens a spinning whirlpool that grows in over 0.75 s and then adds a trigger sphere collider of
 * radius 110. It lasts a power-based time while the timer runs, then disables the collider,
 * shrinks and dies.
 */
using UnityEngine;

public class Weapon_Whirlpool : WeaponParent
{
    Transform TfMy ;

    float DeltaTime ;

    float FinishTime ;

    bool Reduction ;

    void Start()
    {
        TfMy = this.transform ;

        /*
         * 體積
         */
        ScaleTo( Vector3.zero , Vector3.one , 0.75f ) ;

        Invoke( "OpenWhirlpool" , 0.75f ) ;

        FrequentFunction.PlayOneShotAudio( "Audios/Play/Weapons/Whirlpool" ) ;

        PlayVoiceAudio( "Whirlpool" , 0.2f );

        Reduction = false ;

        DeltaTime = 0f ;

        int Weapon_Whirlpool_Power = Spawner_Weapons.weapon.Whirlpool.get() + GetCriticalPower();
        // Each power point adds half a second; power 4 gives 3 + 2 = 5 seconds.
        FinishTime = 3.0f + Weapon_Whirlpool_Power * 0.5f ;
    }

    void OpenWhirlpool (){

        // The collider is added only after the grow-in, so the whirlpool has no trigger while it
        // is still growing.
        SphereCollider Sphere_Collider = this.gameObject.AddComponent<SphereCollider>(); 
        if( Sphere_Collider != null){
            Sphere_Collider.isTrigger = true ;
            Sphere_Collider.radius = 110f;
        }
    }

    void FixedUpdate ()
    {
        if( !Mng_Timer.OnTimer )
            return ;

        TfMy.Rotate( 0f , 0f , Time.deltaTime * -1024f ) ;

        DeltaTime += Time.deltaTime ;

        // Reduction stops BeSmall from being scheduled again.
        if( !Reduction && DeltaTime >= FinishTime ){
            BeSmall();
        }
    }

    void BeSmall (){
        Reduction = true ;

        SphereCollider Sphere_Collider = this.gameObject.GetComponent<SphereCollider>(); 
        if( Sphere_Collider != null)
            Sphere_Collider.enabled = false ;

        ScaleTo( this.transform.localScale , Vector3.zero , 0.5f ) ;

        Invoke( "Die" , 0.5f ) ;
    }
}
