/*
 * Sweeps an electric line across the play area for three seconds of running timer, bouncing
 * between opposite edges. Start chooses the orientation from the player's facing angle. The line
 * is then centered on one axis, its two end pieces are placed 10% beyond the background on either
 * side, and it moves away from the player's side at a level-based speed. A looping sound plays
 * while effect audio is on.
 */
using UnityEngine;

public class Weapon_Electricity : WeaponParent {

	public Transform[]	Tf_Electricity;

	Transform TfMy;

	Vector3 	Direction;

	float 		LimitPos;
	float 		MovingSpeed;


	float		DeltaTime;
	float		FinishTime;

	AudioSource AS_Electricity;


	void Start () {
	
		TfMy = transform;

		Vector3 TmpPos;

		float TmpAngle = Player.TfMy.eulerAngles.z;

		// Player angles strictly between 45 and 135 degrees, or between 225 and 315, make the line
		// vertical and sweep it along x. Any other angle turns it 90 degrees and sweeps it along
		// y.
		if( ( TmpAngle > 45.0f && TmpAngle < 135.0f ) || ( TmpAngle > 225.0f && TmpAngle < 315.0f ) ){
			TmpPos = TfMy.position;
			TmpPos.y = 0.0f;
			TfMy.position = TmpPos;

			TmpPos = Tf_Electricity[0].position;
			TmpPos.y = Mng_BG.Height * -1.1f;
			Tf_Electricity[0].position = TmpPos;


			TmpPos = Tf_Electricity[1].position;
			TmpPos.y = Mng_BG.Height * 1.1f;
			Tf_Electricity[1].position = TmpPos;

			LimitPos = Mng_BG.Width;


			// The line heads away from the player: if the player is to the right, it moves left.
			if( Player.TfMy.position.x > transform.position.x ){

				Direction = Vector3.left;
			}
			else{
				Direction = Vector3.right;
			}
		}
		else{



			TfMy.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
			TmpPos = TfMy.position;
			TmpPos.x = 0.0f;
			TfMy.position = TmpPos;

			TmpPos = Tf_Electricity[0].position;
			TmpPos.x = Mng_BG.Width * 1.1f;
			Tf_Electricity[0].position = TmpPos;
			
			
			TmpPos = Tf_Electricity[1].position;
			TmpPos.x = Mng_BG.Width * -1.1f;
			Tf_Electricity[1].position = TmpPos;


			LimitPos = Mng_BG.Height;
			
			
			if( Player.TfMy.position.y > transform.position.y ){
				
				Direction = Vector3.down;
			}
			else{
				Direction = Vector3.up;
			}

		}



		int TmpLv = Spawner_Weapons.weapon.Electricity.get() + GetCriticalPower();

		// Level 0 moves at 100 units per second; level 5 moves at 150.
		MovingSpeed = 100 + TmpLv * 10;


		PlayVoiceAudio("Electricity", 0.0f);
		if(Setting.OnEffectAudio){
			AS_Electricity = AddAudioSource("Audios/Play/Weapons/Electricity", 0.3f, true);		
			AS_Electricity.Play();
		}


		DeltaTime = 0.0f;
		FinishTime = 3.0f;

	}




	void FixedUpdate(){
		if(!Mng_Timer.OnTimer){
			return;
		}

		TfMy.Translate( Direction * MovingSpeed * Time.deltaTime , Space.World );


		// Direction flips once the position passes the limit on either side. The horizontal sweep
		// also spins the line about the world y axis.
		if(Direction == Vector3.up || Direction == Vector3.down){
			if( TfMy.position.y > LimitPos || TfMy.position.y < -LimitPos ){
				Direction *= -1.0f;
			}
		}
		else{

			TfMy.Rotate( 0.0f, Time.deltaTime * -1024.0f, 0.0f , Space.World );

			if( TfMy.position.x > LimitPos || TfMy.position.x < -LimitPos ){
				Direction *= -1.0f;
			}
		}


		DeltaTime += Time.deltaTime;

		// FinishTime only advances while the timer runs, so pauses extend the line's life.
		if(DeltaTime >= FinishTime){
			Die();
		}
	}
}
