/*
 * Fires a laser aligned with the player. It widens along x to a level-based width, holds that
 * width for 1.5 s, narrows back to zero and dies, while its collider keeps spinning.
 */
using UnityEngine;

public class Weapon_Laser : WeaponParent {
	
	public	Transform		Tf_Collider;

	int		Direction;

	float	LimitWidth;

	Vector3 TmpScale;


	void Start () {


		transform.rotation = Player.TfMy.rotation;


		int TmpLv = Spawner_Weapons.weapon.Laser.get() + GetCriticalPower();

		// The width limit is the prefab's x scale times 1.25 plus 0.2 per level, so level 4 gives
		// 2.05 times that scale.
		LimitWidth = transform.localScale.x * (1.25f + ( TmpLv * 0.2f ) );
		

		TmpScale = transform.localScale;
		TmpScale.x = 0.0f;
		transform.localScale = TmpScale;


		Direction = 1;


		FrequentFunction.PlayOneShotAudio("Audios/Play/Weapons/Laser");
		PlayVoiceAudio("Laser", 0.5f);


	}


	void FixedUpdate(){

		if(!Mng_Timer.OnTimer){
			return;
		}

		// The collider spins a fixed 1024 degrees per step; the turn is not scaled by frame time.
		Tf_Collider.Rotate( Vector3.up * 1024.0f, Space.Self );

		// Direction 0 marks the hold phase, in which the width stays fixed until ChangeDirection
		// sets shrinking.
		if(Direction == 0){
			return;
		}

		TmpScale = transform.localScale;
		TmpScale.x += Time.deltaTime * 4.0f * Direction;

		if(Direction > 0 && TmpScale.x >= LimitWidth ){

			Direction = 0;
			Invoke("ChangeDirection", 1.5f );
		}
		else if(Direction < 0 && TmpScale.x <= 0){
			Die();
		}

		transform.localScale = TmpScale;

	}

	void ChangeDirection(){
		Direction = -1;

	}
}
