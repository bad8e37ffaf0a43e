/*
 * Plays the hatching sequence for a bought egg and reveals the pet inside. Init shows only the
 * chosen egg, makes the glow button and pet picture transparent, and creates and stores the pet at
 * once. A chain of Invoke calls and coroutines then runs: shakes and cracks, a glow fade in and
 * out, the pet fade-in, the name and class, and finally the touch prompt and OK button. Start
 * lowers the music to 0.2, and ClosePopup sets it to 0.3 before destroying the popup.
 */
using UnityEngine;
using System.Collections;

public class Popup_HatchEgg : MonoBehaviour {
	public PackedSprite[] PS_Eggs;
	public PackedSprite PS_PetTexture;
	public SpriteText Lbl_PetName;
	public PackedSprite PS_Class;
	public SpriteText Lbl_TouchAnyScreen;
	public UIButton Btn_Ok;
	public UIButton Btn_Bling;

	int State;
	bool IsShaking;
	public float Angle;
	public float timeblingFade;
	public float timepetFdade;
	
	int EggIndex;

	// Use this for initialization
	void Start () {
		Mng_BGM TmpBGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
		if(TmpBGM != null) {
			TmpBGM.SetVolume(0.2f);
		}
	}
	
	public void Init (int TmpEggIndex) {
		EggIndex = TmpEggIndex;
		
		State = 0;
		IsShaking = false;
		for(int i=0; i<PS_Eggs.Length; ++i)
			PS_Eggs[i].Hide(true);
		PS_Eggs[EggIndex].Hide(false);
		
		Btn_Ok.Hide(true);
		Color ButtonColor = Btn_Bling.Color;
		ButtonColor.a = 0.0f;
		Btn_Bling.Color = ButtonColor;
		
		ButtonColor = PS_PetTexture.Color;
		ButtonColor.a = 0.0f;
		PS_PetTexture.Color = ButtonColor;
		PS_Class.Hide(true);
		Lbl_TouchAnyScreen.Hide(true);
		Lbl_PetName.Hide(true);
		
		CreatePet();
		
		Invoke("StartShake",1.0f);
	}
	
	void CreatePet() {
		int PetClass = 0;
		// Egg 0 rolls class 0 at 70%, class 1 at 25% and class 2 at 5%. Egg 1 rolls class 1 at
		// 75%, class 2 at 20% and class 3 at 5%. Any other index keeps class 0.
		float DiceValue = Random.Range(0.0f, 1.0f);
		switch(EggIndex) {
		case 0:
			if(DiceValue < 0.7f)
				PetClass = 0;
			else if(DiceValue < 0.95f)
				PetClass = 1;
			else
				PetClass = 2;
			break;
		case 1:
			if(DiceValue < 0.75f)
				PetClass = 1;
			else if(DiceValue < 0.95f)
				PetClass = 2;
			else
				PetClass = 3;
			break;
		}

		Pet TmpPet = new Pet();
		// Integer Random.Range excludes the upper bound, so type is 0 to 19 and level is 0 to 4.
		// The pet code mixes in the current pet count.
		TmpPet.Type.set(Random.Range(0, 20));
		TmpPet.Class.set(PetClass);
		TmpPet.Level.set(Random.Range(0, 5));
		TmpPet.Code = GameData.GetSpecialCode("P", TmpPet.Type.get(), GameData.pets.Count);
		
		PS_PetTexture.SetTexture((Texture2D)Resources.Load("Textures/Pets/L/" + TmpPet.Type.get(), typeof(Texture2D)));
		Lbl_PetName.Text = Localization.instance.Get(Mng_Text.CombineString("PetName", TmpPet.Type.get().ToString()));
		if(TmpPet.Class.get() < PS_Class.animations.Length)
			PS_Class.PlayAnim(TmpPet.Class.get());
		
		// The pet is added to GameData here, before any animation, so what the animation reveals
		// is already owned.
		GameData.PurchasePet(TmpPet.Type.get(), TmpPet.Class.get(), TmpPet.Level.get(), TmpPet.Code);
	}
	
	void StartShake() {
		IsShaking = true;
		Invoke("StopShake", 0.75f);
	}
	
	void StopShake() {
		IsShaking = false;
		PS_Eggs[EggIndex].transform.localEulerAngles = Vector3.zero;
		SetEggState();
	}
	
	void SetEggState() {
		// State counts finished shakes. States 1 and 2 play crack frames and schedule another
		// shake a second later. State 3 plays the final sound and starts the glow fade; its egg
		// frame appears only once the glow is fully opaque.
		State++;
		if(State < 3) {
			FrequentFunction.PlayOneShotAudio("Audios/UI/BreakEgg0");
			PS_Eggs[EggIndex].PlayAnim(State);
			Invoke("StartShake",1.0f);
		}
		else {
			FrequentFunction.PlayOneShotAudio("Audios/UI/BreakEgg1");
			StartCoroutine(BtnFadeInCoroutine(Btn_Bling));
		}
	}
	
	IEnumerator BtnFadeInCoroutine(UIButton Btn) {
		float alphaInitial = Btn.Color.a;
		float time = 0.0f;
		
		while(time <= timeblingFade) {
			time += Time.deltaTime;
			float timePercent = time/timeblingFade;
			
			Color TmpColor = Btn.Color;
			// Alpha rises linearly from its start value to 1 over timeblingFade seconds: starting
			// from 0 with a 0.5 s fade, it is 0.5 after 0.25 s. The last step can overshoot 1, so
			// alpha is set to exactly 1 after the loop.
			TmpColor.a = alphaInitial + (1.0f-alphaInitial)*timePercent;
			Btn.Color = TmpColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		Color TmpColor2 = Btn.Color;
		TmpColor2.a = 1.0f;
		Btn.Color = TmpColor2;
		
		PS_Eggs[EggIndex].PlayAnim(State);
		StartCoroutine(BtnFadeOutCoroutine(Btn_Bling));
	}
	
	IEnumerator BtnFadeOutCoroutine(UIButton Btn) {
		float alphaInitial = Btn.Color.a;
		float time = 0.0f;
		
		while(time <= timeblingFade) {
			time += Time.deltaTime;
			float timePercent = time/timeblingFade;
			
			Color TmpColor = Btn.Color;
			TmpColor.a = alphaInitial - alphaInitial*timePercent;
			Btn.Color = TmpColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		Color TmpColor2 = Btn.Color;
		TmpColor2.a = 0.0f;
		Btn.Color = TmpColor2;
		
		Btn.Hide(true);
		
		ShowPet();
	}
	
	void ShowPet() {
		FrequentFunction.PlayOneShotAudio("Audios/UI/Hatch");
		// This runs at the end of the fade-out coroutine, which has nothing left to do, and clears
		// any running coroutines before the pet fade starts.
		StopAllCoroutines();
		StartCoroutine(PSFadeInCoroutine(PS_PetTexture, 0.5f));
		Invoke("ShowExplanation_Class",0.5f);
	}
	
	IEnumerator PSFadeInCoroutine(PackedSprite PS, float FadeTime) {
		float alphaInitial = PS.Color.a;
		float time = 0.0f;
		
		while(time <= FadeTime) {
			time += Time.deltaTime;
			float timePercent = time/FadeTime;
			
			Color TmpColor = PS.Color;
			TmpColor.a = alphaInitial + (1.0f-alphaInitial)*timePercent;
			PS.Color = TmpColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		Color TmpColor2 = PS.Color;
		TmpColor2.a = 1.0f;
		PS.Color = TmpColor2;
	}
	
	void ShowExplanation_Class() {
		PS_Class.Hide(false);
		Lbl_PetName.Hide(false);
		Invoke("ShowTouchAnyScreen",0.5f);
	}
	
	void ShowTouchAnyScreen() {
		Lbl_TouchAnyScreen.Hide(false);
		// The pets list is refreshed here, so it already contains the new pet when this popup
		// closes.
		Popup_Pets TmpPets = FindObjectOfType(typeof(Popup_Pets)) as Popup_Pets;
		if(TmpPets != null) {
			TmpPets.Renew();
		}
		Btn_Ok.Hide(false);
	}
	
	void ClosePopup() {
		Mng_Popup TmpPopup = FindObjectOfType(typeof(Mng_Popup)) as Mng_Popup;
		if(TmpPopup != null) {
			TmpPopup.ShowPopupPets();
		}
		Mng_BGM TmpBGM = FindObjectOfType(typeof(Mng_BGM)) as Mng_BGM;
		if(TmpBGM != null) {
			TmpBGM.SetVolume(0.3f);
		}
		Destroy(gameObject);
	}
	
	void FixedUpdate () {
		// PingPong runs from 0 to Angle and is shifted down by half, so with Angle 30 the egg
		// rocks between -15 and 15 degrees at 180 degrees per second of game time.
		if(IsShaking)
			PS_Eggs[EggIndex].transform.localEulerAngles = new Vector3(0.0f, 0.0f, Mathf.PingPong(Time.time * 180.0f, Angle)-Angle*0.5f);
	}
}
