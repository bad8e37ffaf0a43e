/*
 * Mounts a gun on the player that waits 0.5 s and then fires a bullet prefab roughly every 0.1 s
 * of running timer. It stops when a level-based duration ends.
 */
using UnityEngine;

public class Weapon_Harpoon : WeaponParent {
	
	public GameObject Pf_Bullet;	

	float	DeltaTimeFire;

	bool	OnFire;

	float	DeltaTime;
	float	FinishTime;

	AudioSource AS_Shot;
	void Start () {

		RemoveSameWeapon();
		BeChild( new Vector3( 0.0f, 15.0f, -1.0f ), true);


		FrequentFunction.PlayOneShotAudio ("Audios/Play/Weapons/GunReload" );
		PlayVoiceAudio("Gun", 0.2f);

		AS_Shot = AddAudioSource("Audios/Play/Weapons/GunShot", 1.0f, false);

		OnFire = false;

		DeltaTimeFire = 0.0f;

		Invoke("StartFire",0.5f);

		DeltaTime = 0.0f;

		int TmpLv = Spawner_Weapons.weapon.Harpoon.get() + GetCriticalPower();
		// Level 0 gives 4 s of firing; level 4 gives 4 + 4 * 0.35 = 5.4 s.
		FinishTime = 4.0f + TmpLv * 0.35f;
	}


	void StartFire(){
		OnFire = true;
	}

	void FixedUpdate(){

		if(!Mng_Timer.OnTimer){
			return;
		}

		if(!OnFire){
			return;
		}

		DeltaTimeFire += Time.deltaTime;


		if(DeltaTimeFire > 0.1f){
			DeltaTimeFire = 0.0f;

			FireGun();
		}


		// The duration only counts after StartFire, so it comes on top of the 0.5 s delay.
		DeltaTime += Time.deltaTime;

		if(DeltaTime >= FinishTime){
			Die();
		}

	}


	void FireGun(){

		if(Setting.OnEffectAudio){
			AS_Shot.Play();
		}

		// Each bullet spawns 10 local units along the gun's y axis and takes the gun's rotation.
		Vector3 TmpPos = transform.TransformPoint( new Vector3( 0.0f, 10.0f, -1.0f ) );

		Instantiate(Pf_Bullet, TmpPos, transform.rotation);
	}
}
