/*
 * Charges a power shot. While the timer runs, it follows the player and fills a gauge at
 * FillingSpeed per second. When the gauge reaches 1 it dies, and dying fires one power shot prefab
 * from its position and rotation.
 */
using UnityEngine;

public class Weapon_PowershotCreator : WeaponParent {

	public	UIProgressBar	Prg_Gauge;
	public	float			FillingSpeed;

	float			Gauge;

	public GameObject Pf_PowerShot;

	bool	IsFired;
	void Start () {

		RemoveSameWeapon();


		ZoomCamera(0.6f, 2.0f, 7.0f, false );
	}
	


	void FixedUpdate () {

		if(!Mng_Timer.OnTimer){
			return;
		}

		if(IsFired){
			return;
		}

		transform.position = Player.TfMy.TransformPoint( new Vector3( 0.0f, 0.0f , 10.0f ) );
		transform.eulerAngles = Player.TfMy.eulerAngles;
		Gauge +=  Time.deltaTime * FillingSpeed;


		Prg_Gauge.Value = Gauge;


		if( Gauge >= 1.0f ){
			Die();
		}
	}



	void Fire(){
	
		// IsFired keeps the shot from being spawned more than once, and it also stops the follow
		// in FixedUpdate.
		if(IsFired){
			return;
		}

		IsFired = true;
		FrequentFunction.PlayOneShotAudio("Audios/Play/Weapons/PowerShot");
		Instantiate(Pf_PowerShot, transform.position, transform.rotation);

	}


	protected override void DyingListener(){
	
		Fire();
	}
}
