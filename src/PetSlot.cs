/*
 * Shows one pet in a grid slot, or an empty slot. Activate plays the pet's type and class
 * animations and enables the background button; Deactivate disables the button, hides both sprites
 * and shows the empty marker.
 */
using UnityEngine;

public class PetSlot : MonoBehaviour {
	public UIButton Btn_BG;
	public PackedSprite PS_Pet;
	public PackedSprite PS_Class;
	public GameObject UI_Empty;
	
	/////////////////////////////////////////////////
	
	public void Activate(Pet pet) {
		// Type and class index the animation lists directly. An out-of-range value skips that
		// PlayAnim call, but the slot still activates.
		if(pet.Type.get() < PS_Pet.animations.Length)
			PS_Pet.PlayAnim(pet.Type.get());
		if(pet.Class.get() < PS_Class.animations.Length)
			PS_Class.PlayAnim(pet.Class.get());

		ActivateUI();
	}

	public void Deactivate() {
		DeactivateUI();
	}

	/////////////////////////////////////////////////
	
	void ActivateUI() {
		Btn_BG.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		PS_Pet.Hide(false);
		PS_Class.Hide(false);
		UI_Empty.SetActive(false);
	}

	void DeactivateUI() {
		Btn_BG.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		PS_Pet.Hide(true);
		PS_Class.Hide(true);
		UI_Empty.SetActive(true);
	}
}
