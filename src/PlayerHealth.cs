/*
 * Keeps the player's health between 0 and 1, plus regeneration, avoidance and critical rates, and
 * drives the health bar, the ability labels and a red damage flash. CreateCharacter swaps the
 * character prefab, rebuilds the abilities from user data, character type and every pet, resets
 * the Player and refills health. While Mng_Timer.OnTimer is set, FixedUpdate spins the object,
 * regenerates health and redraws the bar. OnDamage passes through invincibility, shield, a one-hit
 * weapon guard and random avoidance before subtracting health and stopping the game at zero.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {

	public UIProgressBar Prg_Health;
	public PackedSprite PS_RedAlert;
	public SpriteText Lbl_Ability_R, Lbl_Ability_A, Lbl_Ability_C;

	private static PlayerHealth s_Instance = null;
	public static PlayerHealth instance{get{
			if(s_Instance == null){
				s_Instance = FindObjectOfType(typeof(PlayerHealth)) as PlayerHealth;
			}
			return s_Instance;
		}}

	public int CharacterType;
	public PackedSprite PS_Character;
	public PackedSprite PS_Vehicle;

	public float Ability_R;
	public float Ability_A;
	public float Ability_C;

	private Transform TfMy;
	/// <summary>
	/// A counter rather than a flag, so overlapping sources nest; damage is taken only while it is
	/// 0.
	/// </summary>
	public int Invincible;
	public bool WeaponSuicde;
	public bool Shield;

	private float Health = 1;

	private bool RedAlert;

	void Awake () {
		TfMy = transform;
		Invincible = 0;
	}

	void Start () {
		PS_RedAlert.Color = new Color(255f,255f,255f, 0f);
		PS_RedAlert.gameObject.SetActive(false);
	}

	public void CreateCharacter(int TmpCharacterType){
		CharacterType = TmpCharacterType;

		// The sprite sits under the prefab root, so destroying its parent removes the previous
		// character; the first call, with no sprite yet, skips this.
		if(PS_Character != null && PS_Character.transform.parent != null){
			Destroy(PS_Character.transform.parent.gameObject);
		}

		GameObject TmpGo = (GameObject)Instantiate(Resources.Load("Prefabs/Play/Characters/Character" + CharacterType.ToString()), transform.position, transform.rotation);
		if(TmpGo != null){
			TmpGo.transform.parent = transform.parent;
			TmpGo.transform.localPosition = new Vector3(0,0,-2);
			TmpGo.transform.localRotation = Quaternion.identity;
			TmpGo.transform.localScale = Vector3.one;
			PS_Character = TmpGo.GetComponentInChildren<PackedSprite>();
		}

		Lbl_Ability_R.SetColor(Color.white);
		Lbl_Ability_A.SetColor(Color.white);
		Lbl_Ability_C.SetColor(Color.white);
		// Example: RegenerationRate 10 gives Ability_R 0.04, which adds 0.04 per second to the
		// base 0.037 in RegenerateHealth.
		Ability_R = GameData.user.RegenerationRate.get() * 0.004f;
		Ability_A = GameData.user.AvoidanceRate.get() * 0.01f;
		Ability_C = GameData.user.CriticalRate.get() * 0.01f;

		// Character type 2 gets a flat +0.25 on the critical chance.
		if(CharacterType == 2){ //crowden
			Ability_C += 0.25f;
		}

		// Pet bonuses stack on top, and a label turns green when any pet adds to that ability.
		Controller_Pet[] Controller_Pets = FindObjectsOfType(typeof(Controller_Pet)) as Controller_Pet[];
		if(Controller_Pets != null){
			for(int i=0; i<Controller_Pets.Length; i++){
				Ability_R += Controller_Pets[i].Ability_R;
				Ability_A += Controller_Pets[i].Ability_A;
				Ability_C += Controller_Pets[i].Ability_C;

				if(Controller_Pets[i].Ability_R > 0){
					Lbl_Ability_R.SetColor(Color.green);
				}
				if(Controller_Pets[i].Ability_A > 0){
					Lbl_Ability_A.SetColor(Color.green);
				}
				if(Controller_Pets[i].Ability_C > 0){
					Lbl_Ability_C.SetColor(Color.green);
				}
			}
		}

		// The regeneration label carries an extra factor of 4, so Ability_R 0.04 shows as "16.0%".
		Lbl_Ability_R.Text = (Ability_R*100f*4).ToString("N1") + "%";
		Lbl_Ability_A.Text = (Ability_A*100).ToString("N1") + "%";
		Lbl_Ability_C.Text = (Ability_C*100).ToString("N1") + "%";

		Player TmpPlayer = FindObjectOfType(typeof(Player)) as Player;
		if(TmpPlayer != null){
			TmpPlayer.ResetMovingSpeed();
			TmpPlayer.SetDefaultSize(1f);
			Player.TfMy.localScale = Vector3.one; //reset player size
		}

		OnHeal(1f);
	}

	public void CreateVehicle(Vehicle vehicle){
		if(PS_Vehicle != null && PS_Vehicle.transform.parent != null){
			Destroy(PS_Vehicle.transform.parent.gameObject);
		}

		GameObject TmpGo = (GameObject)Instantiate(Resources.Load("Prefabs/Play/Vehicles/Vehicle" + vehicle.Type.get().ToString()), transform.position, transform.rotation);
		if(TmpGo != null){
			TmpGo.transform.parent = transform.parent;
			TmpGo.transform.localPosition = Vector3.zero;
			TmpGo.transform.localRotation = Quaternion.identity;
			TmpGo.transform.localScale = Vector3.one;
			PS_Vehicle = TmpGo.GetComponentInChildren<PackedSprite>();
		}
	}

	public void InitAbilities(){ //init player's health
		Health = 1;
		Ability_R = 0;
		Ability_A = 0;
		Ability_C = 0;
	}

	void FixedUpdate () {
		if(!Mng_Timer.OnTimer){return;}
		// Rotates 180 degrees per second.
		TfMy.Rotate(0f,0f, Time.deltaTime * 180f, Space.Self);

		RegenerateHealth();
		RenewPrgBar();
	}

	void RegenerateHealth(){
		// Example: with Ability_R 0, health grows 0.037 per second, about 27 seconds from empty to
		// full.
		Health += ( 0.037f + Ability_R) * Time.deltaTime;
		if(Health > 1) Health = 1;
	}

	void RenewPrgBar(){
		Prg_Health.Value = Health;
	}

	/// <summary>
	/// Returns false only for an avoided hit. It also returns true when nothing was subtracted
	/// because health is already 0, the counter is nonzero, Shield is set (never consumed), or
	/// WeaponSuicde absorbed the hit and cleared itself.
	/// </summary>
	public bool OnDamage(float Damage){
		bool ApplyDamage = true;
		if(Health > 0 && Invincible == 0){
			if(Shield){
			}else if(WeaponSuicde){
				WeaponSuicde = false;
			}else{
				float Avoid = Random.Range(0f,1f);
				// Ability_A is the avoid chance; for example, 0.15 dodges about 15% of hits.
				if(Avoid < Ability_A){ //avoid
					Instantiate(Resources.Load("Prefabs/Play/UI/TextAvoid"), TfMy.TransformPoint(0,0,-25), Quaternion.identity); //generate text

					FrequentFunction.PlayOneShotAudio("Audios/Play/Effects/Avoid");
					ApplyDamage = false;
				}else{ //take damage
					Health -= Damage;
					RenewPrgBar();

					Mng_Score.instance.ResetCombo();

					Transform TmpTf = (Transform)Instantiate(Resources.Load("Prefabs/Play/Particles/Pt_Damaged", typeof(Transform)), transform.TransformPoint(0,0,-25), transform.rotation); //generate particle
					TmpTf.parent = transform;

					FrequentFunction.PlayOneShotAudio("Audios/Play/Effects/Damaged" + Random.Range(0,2).ToString());
					if(Random.Range(0f,1f) < 0.5f){ //voice damaged
						FrequentFunction.PlayOneShotAudio("Audios/Play/Voice/Damaged/" + CharacterType.ToString() + "/" + Random.Range(0,3).ToString());
					}

					DamageEffect TmpEffect = (DamageEffect)Instantiate(Resources.Load("Prefabs/Play/Effects/TextDamaged", typeof(DamageEffect)), TfMy.TransformPoint(0,0,-50), Quaternion.identity);
					// Shown scaled by 100, so Damage 0.25 displays "- 25".
					TmpEffect.Init("- " + (Damage*100f).ToString("N0"));

					// Health is clamped to 0 and the game is asked to stop, and later hits then
					// fail the Health > 0 check.
					if(Health <= 0){ //die
						Health = 0;
						GameManager TmpGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
						if(TmpGameManager != null){
							TmpGameManager.DecisionStopGame();
						}
					}

					// RedAlert keeps a second flash from starting while one runs; the fade-out
					// clears it at the end.
					if(!RedAlert){ //red alert
						StartCoroutine(FadeInCoroutine(PS_RedAlert, 0.3f));
					}
				}
			}
		}

		return ApplyDamage;
	}

	public void OnHeal(float Heal){
		Health += Heal;
		if(Health > 1) Health = 1;
		RenewPrgBar();
	}

	/// <summary>
	/// True increments and false decrements; the floor at 0 keeps an unmatched release from going
	/// negative.
	/// </summary>
	public void SetInvincible(bool TmpInvincible){
		if(TmpInvincible){
			Invincible ++;
		}else{
			Invincible --;
			if(Invincible < 0){
				Invincible = 0;
			}
		}
	}

	public float GetCurrentHealth(){
		return Health;
	}

	/// <summary>
	/// Shows the overlay and raises its alpha to 1 over FadeTime, then chains a fade-out of the
	/// same length.
	/// </summary>
	IEnumerator FadeInCoroutine(PackedSprite PS, float FadeTime){
		RedAlert = true;
		PS_RedAlert.gameObject.SetActive(true);
		
		float alphaInitial = PS.Color.a;
		float time = 0f;
		while(time <= FadeTime){
			time += Time.deltaTime;
			float timePercent = time / FadeTime;
			Color TmpColor = PS.Color;
			TmpColor.a = alphaInitial + ((1f- alphaInitial) * timePercent);
			PS.Color = TmpColor;
			yield return new WaitForSeconds(0.01f);
		}

		StartCoroutine(FadeOutCoroutine(PS_RedAlert, FadeTime));
	}
	
	IEnumerator FadeOutCoroutine(PackedSprite PS, float timeFade){
		float alphaInitial = PS.Color.a;
		float time = 0f;
		while(time <= timeFade){
			time += Time.deltaTime;
			float timePercent = time / timeFade;
			Color TmpColor = PS.Color;
			// Alpha falls linearly from its starting value to 0.
			TmpColor.a = alphaInitial - (alphaInitial * timePercent);
			PS.Color = TmpColor;
			yield return new WaitForSeconds(0.01f);
		}

		RedAlert = false;
		PS_RedAlert.gameObject.SetActive(false);
	}
}
