/*
 * Shows either an empty nest with its label or a pet, using toggle-button states. SetData unhides
 * the pet and picks states directly by the pet's type and class values; Hide shows the nest again.
 */
using UnityEngine;

public class Popup_PetsSlot : MonoBehaviour {
	public PackedSprite Ps_Nest;
	public SpriteText Lbl_EmptyNest;
	public UIStateToggleBtn TBtn_Pets;
	public UIStateToggleBtn TBtn_Class;
	
	public void SetData(Pet TmpPet) {
		Unhide();

		TBtn_Pets.SetState(TmpPet.Type.get());
		TBtn_Class.SetState(TmpPet.Class.get());
	}
	
	void Unhide() {
		Ps_Nest.Hide(true);
		Lbl_EmptyNest.Hide(true);
		TBtn_Pets.Hide(false);
		TBtn_Class.gameObject.SetActive(true);
	}
	
	public void Hide() {
		Ps_Nest.Hide(false);
		Lbl_EmptyNest.Hide(false);
		TBtn_Pets.Hide(true);
		TBtn_Class.gameObject.SetActive(false);
	}
}
