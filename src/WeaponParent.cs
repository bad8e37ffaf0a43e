/*
 * Base for weapon objects. It offers helpers to attach to Player.TfMy, remove other weapons of the
 * same weaponType, add 2D audio sources, scale in, zoom or shake the camera, play a random voice
 * line and roll a critical hit. It also gives timed or immediate destruction, with a DyingListener
 * hook for subclasses.
 */
using UnityEngine;

public class WeaponParent : MonoBehaviour {
	
	public WeaponType weaponType;
	
	protected void BeChild (Vector3 TmpLocalPos, bool RotationZero){
		transform.parent = Player.TfMy; //set parent
		transform.localPosition = TmpLocalPos;
		if(RotationZero){
			transform.localRotation = Quaternion.identity;
		}
	}
	
	/// <summary>
	/// Calls Die on every other WeaponParent with the same weaponType, leaving at most one of that
	/// type besides the caller.
	/// </summary>
	protected void RemoveSameWeapon(){ //delete if my weaponType exits
		WeaponParent[] WPs = FindObjectsOfType(typeof(WeaponParent)) as WeaponParent[];
		if(WPs != null){
			for(int i=0; i<WPs.Length; i++){
				if(WPs[i].weaponType == weaponType && WPs[i] != this){
					WPs[i].Die();
				}
			}
		}
	}
	
	//-------------------------------------------------------------

	protected AudioSource AddAudioSource (string TmpURL, float Volume, bool Loop){ //add audio source, type is AudioClip
		AudioSource TmpAS = (AudioSource)gameObject.AddComponent("AudioSource");
		TmpAS.clip = (AudioClip)Resources.Load(TmpURL, typeof(AudioClip));
		// panLevel 0 plays the clip as 2D sound regardless of position.
		TmpAS.panLevel = 0f;
		TmpAS.loop = Loop;
		TmpAS.volume = Volume;
		TmpAS.playOnAwake = false;
		return TmpAS;
	}

	protected void ScaleTo(Vector3 From, Vector3 To, float AnimTime){
		transform.localScale = From;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", To, "time", AnimTime, "easeType", "easeOutBack"));
	}

	protected void ZoomCamera(float TmpDistance, float TmpLastTime, float TmpZoomingSpeed, bool ByForce = false){
		if(CameraController.instance != null){
			CameraController.instance.ZoomIn(TmpDistance, TmpLastTime, TmpZoomingSpeed, ByForce);
		}
	}

	protected void ShakeCamera(){
		ShakeCamera TmpShakeCamera = FindObjectOfType(typeof(ShakeCamera)) as ShakeCamera;
		if(TmpShakeCamera != null){
			TmpShakeCamera.SetOption(8f, 30f);
			TmpShakeCamera.StartLeftRightShake(1f);
		}
	}
	
	protected void PlayVoiceAudio(string WeaponName, float DelayTime){
		if(!Setting.OnEffectAudio){return;}

		// Gives a 70% chance of any voice; of that, 60% is a random normal-attack clip numbered 0
		// to 5 for the character type, else the weapon's clip, about 42% and 28% overall.
		if(Random.Range(0f,1f) < 0.7f){
			OneShot_Audio TmpOneShotAudio = (OneShot_Audio)Instantiate(Resources.Load("Generals/OneShot_Audio", typeof(OneShot_Audio)));
			if(TmpOneShotAudio != null){
				TmpOneShotAudio.SetOption(0f, DelayTime);

				int PlayerCharacterType = PlayerHealth.instance.CharacterType;
				if(Random.Range(0f,1f) < 0.6f){ //normal attack voice
					TmpOneShotAudio.Init("Audios/Play/Voice/NormalAttack/" + PlayerCharacterType.ToString() + "/" + Random.Range(0,6).ToString());
				}else{ //skill attack voice
					TmpOneShotAudio.Init("Audios/Play/Voice/Weapons/" + PlayerCharacterType.ToString() + "/" + WeaponName);
				}
			}
		}
	}

	//return a scale damage
	protected int GetCriticalPower(){
		int CriticalPower = 0;
		// Returns ConstVariables.PowerOfCritical with probability Ability_C, otherwise 0; the
		// camera zooms only while Ability_C is below 0.3.
		if(Random.Range(0f, 1f) <= PlayerHealth.instance.Ability_C){
			CriticalPower = ConstVariables.PowerOfCritical;

			if(PlayerHealth.instance.Ability_C < 0.3f){
				ZoomCamera(0.4f, 1f, 8f, false);
			}

			Instantiate(Resources.Load("Prefabs/Play/UI/TextCritical"), transform.TransformPoint(0,0,-25), Quaternion.identity); //generate text
		}
		return CriticalPower;
	}

	//-------------------------------------------------------------

	protected void ReserveDie(float TmpTime){ //reserve a die
		Invoke("Die", TmpTime);
	}

	/// <summary>
	/// The subclass hook runs first, then the object is destroyed.
	/// </summary>
	public void Die(){
		DyingListener();
		Destroy(gameObject);
	}

	protected virtual void DyingListener(){
		//empty
	}
}
