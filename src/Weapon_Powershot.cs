/*
 * Moves a power shot along its up axis at Speed while the timer runs, with a level-based size. The
 * shot is destroyed once it leaves the background bounds.
 */
using UnityEngine;

public class Weapon_Powershot : WeaponParent {

	public float	Speed;



	void Start(){

		int TmpLv = Spawner_Weapons.weapon.PowerShot.get() + GetCriticalPower();

		// Level 0 gives a scale of 1, and each level adds 0.075.
		transform.localScale =  Vector3.one * ( 1.0f + TmpLv * 0.075f);

	}

	void FixedUpdate () {


		if(!Mng_Timer.OnTimer){
			return;
		}

		transform.position += transform.up * Speed * Time.deltaTime;
		
		if( !Mng_BG.IsInBackGround( transform.position , 1.05f) ){
			Destroy(gameObject);
		}

	}
}
