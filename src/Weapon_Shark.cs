/*
 * Fires a shark along the player's facing direction that moves while the game timer runs and
 * bounces off the background edges a limited number of times. Cushion handles each exit in one of
 * two ways. It spends one bounce by reflecting the crossed axis and pulling the position back
 * inside. With no bounces left, it destroys the object once it is outside a wider margin.
 */
using UnityEngine;

public class Weapon_Shark : WeaponParent
{
    Transform TfMy ;

    public  float Speed = 0.0f;

    Vector3 vDirection ;

    public  int CountOfCushion = 0;

    void Start()
    {
        TfMy = this.transform ;

        /*
         * 體積
         */
        int Weapon_Shark_Power = Spawner_Weapons.weapon.Shark.get() + GetCriticalPower();
        // Scale grows by 0.06 per power point; power 5 gives 0.75 + 0.30 = 1.05.
        TfMy.localScale = Vector3.one * (0.75f + Weapon_Shark_Power * 0.06f) ;
        
        vDirection = Player.TfMy.up ;
        FrequentFunction.LookAtTarget( TfMy , TfMy.position + vDirection ) ;
        
        if( Random.Range( 0f , 1f ) < 0.3f ) 
            ZoomCamera( 0.45f , 1.0f , 8.0f ) ;

        FrequentFunction.PlayOneShotAudio( "Audios/Play/Weapons/Shark" ) ;

        PlayVoiceAudio( "Tornado" , 0.5f );
    }

    void FixedUpdate ()
    {
        if( !Mng_Timer.OnTimer )
            return ;

        TfMy.Translate( vDirection * Speed * Time.deltaTime , Space.World ) ;

        if( Mng_BG.IsInBackGround( TfMy.position , 1f ) ){

        }else{
            Cushion();
        }
    }

    void Cushion ()
    {
        if( CountOfCushion > 0 ){
        
            CountOfCushion-- ;
            
            float Width = Mng_BG.Width ;
            float Height = Mng_BG.Height ;
                        
            Vector3 TmpPos = TfMy.position;
            
            // Only axes past an edge are reflected; a corner exit flips both x and y in one
            // bounce.
            if( TfMy.position.x > Width ){
                TmpPos.x = Width - 1.0f;
                vDirection.x *= -1.0f ;
            }else if( TfMy.position.x < -Width ){
                TmpPos.x = -Width + 1.0f;
                vDirection.x *= -1.0f ;
            }
            
            if( TfMy.position.y > Height ){
                TmpPos.y = Height - 1.0f;
                vDirection.y *= -1.0f ;
            }else if( TfMy.position.y < -Height ){
                TmpPos.y = -Height + 1.0f;
                vDirection.y *= -1.0f ;
            }
            
            TfMy.position = TmpPos ;
            
            // Re-aims the sprite along the reflected direction.
            FrequentFunction.LookAtTarget( TfMy , TfMy.position + vDirection ) ;
            
        }else{
            if( Mng_BG.IsInBackGround( TfMy.position , 1.5f ) ){
            
            }else{
                Destroy( this.gameObject ) ;
            }
        }
    }
}
