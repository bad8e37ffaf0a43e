/*
 * Plays an ice blast in phases. It spins while growing to a level-based scale over 0.75 s, holds
 * still for 0.25 s, then spins again while shrinking for 0.5 s, and dies.
 */
using UnityEngine;

public class Weapon_Ice : WeaponParent {

	bool	OnRotation;

	void Start () {


		int TmpLv = Spawner_Weapons.weapon.Freeze.get() + GetCriticalPower();
		// Level 0 gives a scale of 1; level 4 gives 1 + 4 * 0.075 = 1.3.
		Vector3 LimitScale = Vector3.one * ( 1.0f + TmpLv * 0.075f);

		ScaleTo( Vector3.zero , LimitScale, 0.75f);

		Invoke("EndAnimation", 0.75f);

		ShakeCamera();
		if( Random.Range(0.0f,1.0f) < 0.3f ){
			ZoomCamera(0.4f,1.0f,8.0f,false);
		}
		FrequentFunction.PlayOneShotAudio("Audios/Play/Weapons/Ice");
		PlayVoiceAudio("Ice", 0.2f);
		OnRotation = true;
	}

	void EndAnimation(){

		OnRotation = false;
		Invoke("BeSmall", 0.25f);
	}

	void BeSmall(){
		OnRotation = true;

		ScaleTo( transform.localScale , Vector3.zero, 0.5f);
		Invoke("Die", 0.5f);
	}


	void FixedUpdate(){

		if(!OnRotation){
			return;
		}

		transform.Rotate( 0.0f, 0.0f, Time.deltaTime * 128.0f );
	}
}
