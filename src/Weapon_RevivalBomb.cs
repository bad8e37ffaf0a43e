using UnityEngine;

/// <summary>
/// Spawns a bomb that detaches its initial effect, grows from nothing, spins, shakes the camera and
/// sometimes zooms it, then shrinks after one second and calls Die half a second later.
/// </summary>
public class Weapon_RevivalBomb : WeaponParent
{
    public Transform InitEffect ;

    void Start()
    {
        if( InitEffect != null ){
            InitEffect.parent = null ;
        }

        /*
         * 體積
         */
        int Weapon_RevivalBomb_Power = 15 ;
        // With power fixed at 15 the target scale is 0.5 + 0.75 = 1.25 on each axis.
        Vector3 TargetSize = Vector3.one * (0.5f + Weapon_RevivalBomb_Power * 0.05f) ;
        
        ScaleTo( Vector3.zero , TargetSize , 0.75f ) ;
        Invoke( "BeSmall" , 1f ) ;

        ShakeCamera() ;

        if( Random.Range( 0f , 1f ) < 0.3f ) 
            ZoomCamera( 0.40f , 1.0f , 8.0f ) ;
            
        FrequentFunction.PlayOneShotAudio( "Audios/Play/Weapons/Bomb" ) ;
    }

    void FixedUpdate ()
    {
        transform.Rotate( 0f , 0f , Time.deltaTime*(-180f) ) ;
    }

    void BeSmall ()
    {
        ScaleTo( this.transform.localScale , Vector3.zero , 0.5f ) ;
        Invoke( "Die" , 0.5f ) ;
    }

    protected override void DyingListener (){
        // The detached effect no longer goes with this object, so it is removed here by hand.
        if( InitEffect != null ){
            Destroy( InitEffect.gameObject ) ;
        }
    }
}
