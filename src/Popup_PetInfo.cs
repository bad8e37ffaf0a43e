/*
 * Shows one owned pet, looked up by code, with its picture, name, class, class text and ability.
 * The player can put it in selection slot 0 or 1, clear it from both, or remove it after a
 * confirmation. Each action ends in ClosePopup, which refreshes the pets list before hiding this
 * popup.
 */
using UnityEngine;

public class Popup_PetInfo : PopupParent {
	public PackedSprite PS_PetTexture;
	public SpriteText Lbl_PetName;
	public PackedSprite PS_Class;
	public SpriteText Lbl_ClassExplanation;
	public SpriteText Lbl_Abilities;
	
	public GameObject Popup_Equiped;
	public GameObject Popup_Unequiped;
	public UIButton Btn_PetSlot1;
	
	string petCode;
	
	public override void Renew(string Code) {
		// The second slot button shows only when PetSlot is above 0, and Click_BtnSlot2 checks the
		// same value again.
		if(GameData.user.PetSlot.get() > 0) {
			Btn_PetSlot1.gameObject.SetActive(true);
		}
		else {
			Btn_PetSlot1.gameObject.SetActive(false);
		}
		
		// The code is kept for the click handlers, which act on it after Renew returns.
		petCode = Code;
		bool Is_Equiped = false;
		Pet TmpPet = GameData.pets[GameData.GetIndexOfPet(petCode)];
		
		if(TmpPet != null) {
			PS_PetTexture.SetTexture((Texture2D)Resources.Load("Textures/Pets/L/" + TmpPet.Type.get(), typeof(Texture2D)));

			Lbl_PetName.Text = Localization.instance.Get(Mng_Text.CombineString("PetName", TmpPet.Type.get().ToString()));
			if(TmpPet.Class.get() < PS_Class.animations.Length) {
				PS_Class.gameObject.SetActive(true);
				PS_Class.PlayAnim(TmpPet.Class.get());
			}
			else {
				PS_Class.gameObject.SetActive(false);
			}
			Lbl_ClassExplanation.Text = Localization.instance.Get(Mng_Text.CombineString("ClassExplanation", TmpPet.Class.get().ToString()));

			// The pet counts as equipped when either selection holds this code, which switches
			// between the equipped and unequipped button groups.
			if(petCode == GameData.SelectedPet0 || petCode == GameData.SelectedPet1) {
				Is_Equiped = true;
			}
			
			int PetAbilityType = GameData.GetPetAbilityType(TmpPet.Type.get());
			float PetAbility = GameData.GetPetAbilities(PetAbilityType, TmpPet.Class.get(), TmpPet.Level.get());
			// Raw ability values are scaled for display. Distance is multiplied by 400; coin,
			// shield and cooldown by 100, so 0.05 reads 5.00; letter is unchanged. The result
			// fills the localized template with two decimals.
			switch(PetAbilityType) {
			case 0:	// distance
				PetAbility = PetAbility * 400;
				break;
			case 1:	// coin
				PetAbility = PetAbility * 100;
				break;
			case 2:	// shield
				PetAbility = PetAbility * 100;
				break;
			case 3:	// letter
				break;
			case 4:	// skillcooltime
				PetAbility = PetAbility * 100;
				break;
			}
			Lbl_Abilities.Text = string.Format(Localization.instance.Get(Mng_Text.CombineString("PetAbility", PetAbilityType.ToString())), PetAbility.ToString("N2"));
			
			Popup_Equiped.SetActive(Is_Equiped);
			Popup_Unequiped.SetActive(!Is_Equiped);
		}
	}
	
	void Click_BtnSlot1() {
		FrequentFunction.PlayOneShotAudio("Audios/UI/EquipPet");
		GameData.SelectedPet0 = petCode;
		ClosePopup();
	}
	
	void Click_BtnSlot2() {
		if(GameData.user.PetSlot.get() <= 0) return;
		
		FrequentFunction.PlayOneShotAudio("Audios/UI/EquipPet");
		GameData.SelectedPet1 = petCode;
		ClosePopup();
	}
	
	void Click_BtnRelease() {
		FrequentFunction.PlayOneShotAudio("Audios/UI/UnequipPet");
		// Both slots are checked, so a code held in both is cleared from both.
		if(petCode == GameData.SelectedPet0) {
			GameData.SelectedPet0 = string.Empty;
		}
		if(petCode == GameData.SelectedPet1) {
			GameData.SelectedPet1 = string.Empty;
		}
		ClosePopup();
	}
	
	void Click_BtnRemove() {
		// The box gets this object and the method name RemovePet, so the confirmation can call
		// back here.
		Mng_MessageBox.instance.CreateMessageBox_OKCancel(Localization.instance.Get("QRemovePet"), gameObject, "RemovePet");
	}
	
	void RemovePet() {
		FrequentFunction.PlayOneShotAudio("Audios/UI/RemovePet");
		GameData.RemovePet(petCode);
		ClosePopup();
	}
	
	public void ClosePopup() {
		Mng_Popup.instance.popupPets.Renew();
		HidePopup();
	}
}
