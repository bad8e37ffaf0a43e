/*
 * Plays a spinning blast that grows to a level-based scale over 0.75 s. It starts shrinking to
 * zero at one second and dies half a second later. A detached InitEffect is destroyed when it
 * dies.
 */
using UnityEngine;

public class Weapon_SuicideBomb : WeaponParent {
	
	
	public Transform		InitEffect;
	
	void Start () {
		
		
		if( InitEffect != null){
			InitEffect.parent = null;
		}
		
		
		int TmpLv = Spawner_Weapons.weapon.Suicide.get() + GetCriticalPower();
		// Level 0 gives a scale of 0.5, and each level adds 0.05.
		Vector3 LimitScale = Vector3.one * ( 0.5f + TmpLv * 0.05f);
		
		
		ScaleTo( Vector3.zero , LimitScale, 0.75f);
		
		Invoke("BeSmall", 1.0f);
		
		
		ShakeCamera();


		if( Random.Range(0.0f,1.0f) < 0.3f ){
			ZoomCamera(0.4f,1.0f,8.0f,false);
		}
		FrequentFunction.PlayOneShotAudio("Audios/Play/Weapons/Bomb");
		PlayVoiceAudio("Bomb", 0.25f);
	}
	
	void FixedUpdate () {
		
		
		transform.Rotate( 0.0f, 0.0f, Time.deltaTime * -180.0f );
	}
	
	void BeSmall(){
		
		ScaleTo( transform.localScale , Vector3.zero, 0.5f);
		Invoke("Die", 0.5f);
	}
	
	
	
	
	
	protected override void DyingListener(){
		if( InitEffect != null){
			Destroy( InitEffect.gameObject );
		}
	}
}
