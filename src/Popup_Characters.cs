/*
 * Character selection popup. Renew refreshes each slot with its owned count and moves the
 * highlight to the selected character. Picking an owned character selects it, or closes the popup
 * if it is already selected. Picking an unowned one asks for confirmation, and
 * Show_BillingPopupCharacter then PurchaseCharacter are reached through method names passed to the
 * message box and the billing manager.
 */
using UnityEngine;

public class Popup_Characters : PopupParent {
	public Popup_CharactersInfo[] CharacterInfos;
	public Transform Tf_SelectBling;
	
	public override void Renew () {
		for(int i=0 ; i<CharacterInfos.Length ; i++){
			int TmpCount = GameData.characters[GameData.GetIndexOfCharacter(i)].Count.Get();
			// Character 0 is always treated as owned; 100 is above 99, so its slot shows no count.
			if(i == 0)
				TmpCount = 100;
			CharacterInfos[i].Renew(i, TmpCount);
		}
		SetBlingPos();
	}
	void SetBlingPos ()
	{
		if(GameData.SelectedCharacter < 0)
			GameData.SelectedCharacter = 0;
		
		// Assumes SelectedCharacter is below CharacterInfos.Length; the marker sits at local z -10
		// of the selected slot.
		Tf_SelectBling.position = CharacterInfos[GameData.SelectedCharacter].transform.TransformPoint(0, 0, -10f);
	}
	
	void Click_BtnSelect0 ()
	{
		SelectCharacter(0);
	}
	void Click_BtnSelect1 ()
	{
		SelectCharacter(1);
	}
	void Click_BtnSelect2 ()
	{
		SelectCharacter(2);
	}
	void SelectCharacter (int Type)
	{
		PlayAudio_Btn();
		FrequentFunction.PlayOneShotAudio("Audios/MainMenu/Voice/Selected/"+Type.ToString()+"/"+Random.Range(0, 3).ToString());
		int CountOfItem = GameData.characters[GameData.GetIndexOfCharacter(Type)].Count.Get();
		if(Type == 0)
			CountOfItem = 100;
		if(CountOfItem > 0){
			if(Type == GameData.SelectedCharacter){
				Click_BtnClose();
			}else{
				GameData.SelectedCharacter = Type;
				Mng_MainUI.instance.MngMainMenu.RenewUI_SelectedCharacterImage();
				Renew();
			}
		}else{
			int Price = 0;
			switch(Type){
			case 0: Price = 0; break;
			case 1: Price = 4; break;
			case 2: Price = 6; break;
			}
			// Type 0 never reaches this branch, since its count is forced to 100; an unmatched
			// type keeps price 0 and shows nothing.
			if(Price > 0)
				Mng_MessageBox.instance.CreateMessageBox_OKCancel(string.Format(Localization.instance.Get("QPurchaseCountItem"), Price.ToString("N0"), 99.ToString("N0")), gameObject, "Show_BillingPopupCharacter", Type);
		}
	}
	
	void Show_BillingPopupCharacter (int TmpType)
	{
		string TmpCode = string.Empty;
		switch(TmpType){
		case 1:	TmpCode = "001";	break;
		case 2:	TmpCode = "002";	break;
		}
		// Type 1 maps to "001" and type 2 to "002"; any other type passes an empty code.
		CNBillingManager.instance.purchaseItem(TmpCode, gameObject, "PurchaseCharacter", TmpType);
	}
	void PurchaseCharacter (int TmpType)
	{
		// Grants 99 uses of the bought character.
		GameData.PurchaseCharacter(TmpType, 99, 0, 0);
		FrequentFunction.PlayOneShotAudio("Audios/UI/PurchasedCharacter");
		Renew();
		Mng_MainUI.instance.RenewUI_GoldCash();
		Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("CompletePurchase"));
	}
	
	void Click_BtnClose ()
	{
		HidePopup();
	}
	void PlayAudio_Btn ()
	{
		FrequentFunction.PlayClickBtnAudio();
	}
}
