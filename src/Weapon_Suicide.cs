/*
 * Attaches a shield to the player that grows in, sets the player's WeaponSuicde flag, and dies
 * once that flag is cleared elsewhere; dying fires a bomb prefab at its position.
 */
using UnityEngine;

public class Weapon_Suicide : WeaponParent
{
    public GameObject Pf_SuicideBomb ;

    bool IsFired ;

    void Start()
    {
        /*
         * 自爆武器連同 互斥武器
         */
        RemoveSameWeapon();

        BeChild( new Vector3 (0f,0f,-20f) , true ) ;
        
        this.transform.localScale = Vector3.zero ;
        
        iTween.ScaleTo (this.gameObject, iTween.Hash ("scale", Vector3.one,
                                                      "islocal",true,
                                                      "time", 0.5f,
                                                      "easeType", "easeOutBack"));
        
        PlayerHealth.instance.WeaponSuicde = true ;
        
        IsFired = false ;
        
        FrequentFunction.PlayOneShotAudio( "Audios/Play/Weapons/Suicide_Shield" ) ;
    }

    void FixedUpdate ()
    {
        // After firing, the flag is no longer watched, so Die is not requested again each step.
        if( IsFired )
            return ;

        if( !PlayerHealth.instance.WeaponSuicde ){
            Die() ;
        }
    }

    void Fire ()
    {
        // The guard lets the bomb spawn at most once, even if the dying hook runs more than once.
        if( IsFired )
            return ;

        IsFired = true ;
        
        ShakeCamera() ;

        if( Random.Range( 0f , 1f ) < 0.3f ) 
            ZoomCamera( 0.40f , 1.0f , 8.0f ) ;
        
        Instantiate( Pf_SuicideBomb , this.transform.position , this.transform.rotation ) ;
    }

    protected override void DyingListener (){
        Fire() ;
    }
}
