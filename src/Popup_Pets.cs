/*
 * Shows a paged grid of owned pets and handles egg purchases. Renew recomputes the gold egg price,
 * page count and arrows, fills the slots for CurrentPage and updates the main menu's selected-pet
 * image; the paging arrows change CurrentPage and call Renew. Clicking a filled slot opens the
 * info popup for that pet. Egg 0 is bought with gold and egg 1 through billing; both then spawn
 * Popup_HatchEgg, which creates the pet and renews this popup.
 */
using UnityEngine;

public class Popup_Pets : PopupParent {
	public UIButton Btn_ArrowLeft;
	public UIButton Btn_ArrowRight;
	public SpriteText Lbl_Page;
	public PetSlot[] petSlots;
	public GameObject GO_BlingPet0;
	public GameObject GO_BlingPet1;
	public Popup_PetInfo Pf_PopupPetInfo;
	
	Popup_PetInfo TmpPopupPetInfo;
	int CurrentPage;
	int MaxPage;
	/////////////////////////////////////
	public SpriteText Lbl_PricePet0;
	public SpriteText Lbl_PricePet1;
	
	int PriceOfPet0;
	
	/////////////////////////////////////
	
	void Awake() {
		// Each slot's background button reports clicks to EzValueChangedDelegate, which finds the
		// slot by comparing GameObjects.
		for(int i=0; i<petSlots.Length; ++i) {
			petSlots[i].Btn_BG.AddValueChangedDelegate(EzValueChangedDelegate);
		}
		CurrentPage = 0;
	}
	
	public override void Renew() {
		// The price follows how many eggs were bought: none gives 100, one gives 1000, and two or
		// more give 3000. PurchaseEgg raises the count, so the next Renew shows the higher price.
		PriceOfPet0 = 3000;
		if(GameData.user.PurchasePetCount <= 0) {
			PriceOfPet0 = 100;
		}
		else if(GameData.user.PurchasePetCount == 1) {
			PriceOfPet0 = 1000;
		}
		else 
			PriceOfPet0 = 3000;

		Lbl_PricePet0.Text = PriceOfPet0.ToString("N0");
		Lbl_PricePet1.Text = string.Format(Localization.instance.Get("Money"), 4.ToString("N0"));

		RenewPage();
		RenewArrow();
		RenewPetsList();
		RenewMainMenu();
	}
	
	void RenewPage() {
		int TmpCountOfPets = GameData.pets.Count;
		if(TmpCountOfPets > 0)
			MaxPage = (TmpCountOfPets-1)/petSlots.Length;
		else
			MaxPage = 0;
		Lbl_Page.Text = (CurrentPage+1).ToString() + "/" + (MaxPage + 1).ToString();
	}
	
	void RenewArrow() {
		if(CurrentPage == 0)
			Btn_ArrowLeft.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		else
			Btn_ArrowLeft.SetControlState(UIButton.CONTROL_STATE.NORMAL);

		if(CurrentPage < MaxPage) 
			Btn_ArrowRight.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		else
			Btn_ArrowRight.SetControlState(UIButton.CONTROL_STATE.DISABLED);
	}
	
	void RenewPetsList() {
		GO_BlingPet0.SetActive(false);
		GO_BlingPet1.SetActive(false);
		
		for(int i=0; i<petSlots.Length; ++i) {
			// This is the pet index on the current page: page 1 with 9 slots and i 2 gives 11.
			// Slots past the end of the list are emptied.
			int index = CurrentPage * petSlots.Length + i;
			
			if(index < GameData.pets.Count) {
				Pet _pet = GameData.pets[index];
				petSlots[i].Activate(_pet);
				// Both markers are hidden first, then placed at local point (0, 0, -10) of the
				// matching slot. Because of the else, a pet matching SelectedPet0 is not checked
				// against SelectedPet1.
				if(_pet.Code == GameData.SelectedPet0) {
					GO_BlingPet0.SetActive(true);
					GO_BlingPet0.transform.position = petSlots[i].transform.TransformPoint(0.0f, 0.0f, -10.0f);
				}
				else if(_pet.Code == GameData.SelectedPet1) {
					GO_BlingPet1.SetActive(true);
					GO_BlingPet1.transform.position = petSlots[i].transform.TransformPoint(0.0f, 0.0f, -10.0f);
				}
			}
			else {
				petSlots[i].Deactivate();
			}
		}
	}
	
	void RenewMainMenu() {
		Mng_MainUI.instance.MngMainMenu.RenewUI_SelectedPetImage();
	}
	
	void Click_BtnArrowLeft() {
		CurrentPage--;
		if(CurrentPage < 0) CurrentPage = 0;
		Renew();
	}
	
	void Click_BtnArrowRight() {
		CurrentPage++;
		if(CurrentPage > MaxPage) CurrentPage = MaxPage;
		Renew();
	}
	
	void EzValueChangedDelegate(IUIObject obj) {
		for(int i=0; i<petSlots.Length; ++i) {
			if(obj.gameObject == petSlots[i].Btn_BG.gameObject) {
				Mng_Popup.instance.ShowPopupPetInfo(GameData.pets[CurrentPage * petSlots.Length + i].Code);
				break;
			}
		}
	}
	
	void Click_BtnPurchaseEgg0() {
		if(GameData.pets.Count >= 30) {
			FrequentFunction.PlayOneShotAudio("Audios/UI/CanNot");
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("PetCountLimit"));
			return;
		}

		int TmpShellPrice = PriceOfPet0;
		
		if(GameData.user.Gold.get() < TmpShellPrice) {
			FrequentFunction.PlayOneShotAudio("Audios/UI/CanNot");
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughGold"));
		}
		else {
			FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeGold");
			PurchaseEgg(0, true);
		}
	}
	
	void Click_BtnPurchaseEgg1() {
		if(GameData.pets.Count >= 30) {
			FrequentFunction.PlayOneShotAudio("Audios/UI/CanNot");
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("PetCountLimit"));
			return;
		}
		string tmpStr = string.Format(Localization.instance.Get("QPurchasePet1"), 4.ToString("N0"));
		Mng_MessageBox.instance.CreateMessageBox_OKCancel(tmpStr, gameObject, "Show_BillingPopupPurchasePet1");
	}
	
	void Show_BillingPopupPurchasePet1() {
		// The billing manager gets this object and the callback name PurchasePet1, which hatches
		// egg 1.
		CNBillingManager.instance.purchaseItem("005", gameObject, "PurchasePet1");
	}
	
	void PurchasePet1() {
		PurchaseEgg(1, true);
	}

	public void PurchaseEgg(int EggIndex, bool ConsumeMoney) {
		// The count rises before charging, but the charge uses PriceOfPet0 as set by the last
		// Renew, so the player pays the price that was shown.
		GameData.user.PurchasePetCount++;

		if(ConsumeMoney) {
			int TmpGoldPrice = 0, TmpCashPrice = 0;
			// Only egg 0 has a gold price. Egg 1 leaves both prices at 0, so nothing is deducted
			// here.
			switch(EggIndex) {
			case 0:
				TmpGoldPrice = PriceOfPet0;
				break;
			}
			
			GameData.PurchaseGold(-TmpGoldPrice);
			GameData.PurchaseCash(-TmpCashPrice);
			
			Mng_MainUI.instance.RenewUI_GoldCash();			
		}
		Popup_HatchEgg TmpPopup_HatchEgg = (Popup_HatchEgg)Instantiate(Resources.Load("Prefabs/Etc/Popups/Popup_HatchEgg", typeof(Popup_HatchEgg)), Vector3.zero, Quaternion.identity);
		if(TmpPopup_HatchEgg != null) {
			TmpPopup_HatchEgg.Init(EggIndex);
		}
		GameData.SaveGameData();
	}
	
	void Die() {
		HidePopup();
	}
}
