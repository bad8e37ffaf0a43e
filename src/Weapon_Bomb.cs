/*
 * Plays a bomb blast: the object grows to a level-based scale over 0.75 s, starts shrinking after
 * one second and then dies. Meanwhile a detached light effect flickers and camera shake, zoom,
 * sound and voice effects fire. InitEffect and LightEffect are unparented so they do not scale
 * with the blast. BeSmall destroys the light, and DyingListener removes InitEffect.
 */
using UnityEngine;
using System.Collections;

public class Weapon_Bomb : WeaponParent {


	public Transform		InitEffect;
	public GameObject		LightEffect;

	void Start () {


		if( InitEffect != null){
			InitEffect.parent = null;
		}
	

		int TmpLv = Spawner_Weapons.weapon.Bomb.get() + GetCriticalPower();
		// Level 0 gives a scale of 0.75; level 4 gives 0.75 + 4 * 0.075 = 1.05.
		Vector3 LimitScale = new Vector3(1.0f, 1.0f, 1.0f) * ( 0.75f + TmpLv * 0.075f);


		LightEffect.transform.parent = null;

		LightEffect.transform.localScale = LimitScale;
		LightEffect.gameObject.SetActive( false );


		ScaleTo( Vector3.zero , LimitScale, 0.75f);

		Invoke("BeSmall", 1.0f);

		ShakeCamera();

		if( Random.Range(0.0f,1.0f) < 0.3f ){
			ZoomCamera(0.4f,1.0f,8.0f,false);
		}
		FrequentFunction.PlayOneShotAudio("Audios/Play/Weapons/Bomb");
		PlayVoiceAudio("Bomb", 0.25f);
		StartCoroutine( LightAnim() );
	}

	IEnumerator LightAnim(){
		yield return new WaitForSeconds(0.5f);

		// Turns the light off for 0.05 s, then on with a random z rotation for 0.1 s, repeating.
		// The loop ends once BeSmall has destroyed the light.
		while(true){
			float WaitingTime = 0.0f;
			if(LightEffect != null){
				
				if(LightEffect.activeInHierarchy == true){
					LightEffect.SetActive(false);
					WaitingTime = 0.05f;
				}
				else{
					LightEffect.transform.localEulerAngles = new Vector3(0f, 0f , Random.Range(0,360));
					LightEffect.SetActive(true);
					WaitingTime = 0.1f;
				}
			}
			else{
				WaitingTime = 0.0f;
				break;
			}

			yield return new WaitForSeconds(WaitingTime);
		}

	}

	void BeSmall(){
		if(LightEffect != null){
			Destroy(LightEffect);
		}

		ScaleTo( transform.localScale , Vector3.zero, 0.5f);
		Invoke("Die", 0.5f);
	}





	

	protected override void DyingListener(){
		if( InitEffect != null){
			Destroy( InitEffect.gameObject );
		}
	}
}
