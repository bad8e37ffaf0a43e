/*
 * Attaches a spinning fire effect to the player that keeps the player invincible for a level-based
 * time. It stops emitting particles one second before the end, then dies.
 */
using UnityEngine;

public class Weapon_Fire : WeaponParent {

	AudioSource AS_Fire;

	bool		Invincible;

	bool		OnFire;

	float		DeltaTime;
	float		FinishTime;

	void Start () {

		RemoveSameWeapon();
		BeChild( new Vector3( 0.0f, 0.0f, -20.0f ), true);
		if(Setting.OnEffectAudio){
			AS_Fire = AddAudioSource("Audios/Play/Weapons/Fire", 0.5f, true);		
			AS_Fire.Play();

		}

		// The shared invincibility counter goes up here and goes down once in DyingListener,
		// guarded by the Invincible flag.
		PlayerHealth.instance.Invincible++;
		Invincible = true;

		OnFire = true;
		
		DeltaTime = 0.0f;


		int TmpLv = Spawner_Weapons.weapon.Fire.get() + GetCriticalPower();

		// Level 0 lasts 4 s; level 2 lasts 4 + 2 * 0.35 = 4.7 s.
		FinishTime = 4.0f + TmpLv * 0.35f;
	}

	void FixedUpdate(){

		// Rotation continues while the timer is stopped; only elapsed time pauses.
		transform.Rotate( 0.0f, 0.0f, Time.deltaTime * 180.0f );

		if( !Mng_Timer.OnTimer ){
			return;	
		}

		DeltaTime += Time.deltaTime;

		// OnFire makes sure emission is switched off only once.
		if ( OnFire && DeltaTime >= FinishTime - 1.0f ){

			 		
			OnFire = false;

			for (int i = 0; i < particleSystems.Length; i++)
			{
				particleSystems[i].enableEmission = false;
			}

		}



		if(DeltaTime >= FinishTime){
			Die();
		}

	}

	protected override void DyingListener(){

		if( Invincible ){
			PlayerHealth.instance.Invincible--;
		}	
	
	}

	public ParticleSystem[] particleSystems;

}
