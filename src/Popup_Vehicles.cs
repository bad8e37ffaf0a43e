/*
 * Vehicle selection popup, built like the character one. Renew refreshes each slot's owned count
 * and moves the highlight to the selected vehicle. Selecting an owned vehicle chooses it, or
 * closes the popup if it is already chosen. Selecting an unowned one asks to buy, then
 * Show_BillingPopupVehicle and PurchaseVehicle run through method names handed to the message box
 * and the billing manager.
 */
using UnityEngine;

public class Popup_Vehicles : PopupParent {
	public Popup_VehiclesInfo[] VehicleInfos;
	public Transform Tf_SelectBling;
	
	public override void Renew () {
		for(int i=0 ; i<VehicleInfos.Length ; i++){
			int TmpCount = GameData.vehicles[GameData.GetIndexOfVehicle(i)].Count.Get();
			// Vehicle 0 is always owned; its 100 is over 99, so no count shows.
			if(i == 0)
				TmpCount = 100;
			VehicleInfos[i].Renew(i, TmpCount);
		}
		SetBlingPos();
	}
	void SetBlingPos ()
	{
		if(GameData.SelectedVehicle < 0)
			GameData.SelectedVehicle = 0;
		
		// SelectedVehicle must be below VehicleInfos.Length; the marker goes to local z -10 of
		// that slot.
		Tf_SelectBling.position = VehicleInfos[GameData.SelectedVehicle].transform.TransformPoint(0, 0, -10f);
	}
	
	void Click_BtnSelect0 ()
	{
		SelectVehicle(0);
	}
	void Click_BtnSelect1 ()
	{
		SelectVehicle(1);
	}
	void Click_BtnSelect2 ()
	{
		SelectVehicle(2);
	}
	void SelectVehicle (int Type)
	{
		PlayAudio_Btn();
		FrequentFunction.PlayOneShotAudio("Audios/Voice/Vehicle/"+Type.ToString()+"/"+Random.Range(0, 3).ToString());
		int CountOfItem = GameData.vehicles[GameData.GetIndexOfVehicle(Type)].Count.Get();
		if(Type == 0)
			CountOfItem = 100;
		// Vehicle 0 always takes this branch, because its count was forced to 100.
		if(CountOfItem > 0){
			if(Type == GameData.SelectedVehicle){
				Click_BtnClose();
			}else{
				GameData.SelectedVehicle = Type;
				Mng_MainUI.instance.MngMainMenu.RenewUI_SelectedVehicleImage();
				Renew();
			}
		}else{
			int Price = 0;
			switch(Type){
			case 0: Price = 0; break;
			case 1: Price = 4; break;
			case 2: Price = 6; break;
			}
			if(Price > 0)
				Mng_MessageBox.instance.CreateMessageBox_OKCancel(string.Format(Localization.instance.Get("QPurchaseCountItem"), Price.ToString("N0"), 99.ToString("N0")), gameObject, "Show_BillingPopupVehicle", Type);
		}
	}
	
	void Show_BillingPopupVehicle (int TmpType)
	{
		string TmpCode = string.Empty;
		switch(TmpType){
		// Vehicle types use codes "003" and "004"; any other type sends an empty code.
		case 1:	TmpCode = "003";	break;
		case 2:	TmpCode = "004";	break;
		}
		CNBillingManager.instance.purchaseItem(TmpCode, gameObject, "PurchaseVehicle", TmpType);
	}
	void PurchaseVehicle (int TmpType)
	{
		// Grants 99 uses of the bought vehicle.
		GameData.PurchaseVehicle(TmpType, 99, 0, 0);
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
