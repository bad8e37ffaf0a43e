/*
 * Holds the lobby popup panels, hides them all in Awake and opens them on request, passing an
 * argument to the pet info and wallet popups after showing them. It also sells coins:
 * ShowPopupCoin asks for confirmation, Show_BillingPopupCoin14 starts billing, and the billing
 * callback PurchaseCoinFree grants the coins.
 */
using UnityEngine;

public class Mng_Popup : MonoBehaviour {
	
	//Mng Instance
	static Mng_Popup s_Instance = null;
	/// <summary>
	/// Lazy lookup: the first access searches the scene and caches the result. It stays null while
	/// no Mng_Popup exists.
	/// </summary>
	public static Mng_Popup instance {
		get{
			if(s_Instance == null) {
				s_Instance = FindObjectOfType(typeof (Mng_Popup)) as Mng_Popup;
			}
			return s_Instance;
		}
	}
	
	public PopupParent popupWallet;
	public PopupParent popupCharacters;
	public PopupParent popupVehicles;
	public PopupParent popupPets;
	public PopupParent popupPetInfo;
	public PopupParent popupRecords;
	public PopupParent popupSetting;
	
	void Awake() {
		// Every popup starts hidden, so only the ones requested later appear.
		popupCharacters.HidePopup();
		popupVehicles.HidePopup();
		popupPets.HidePopup();
		popupPetInfo.HidePopup();
		popupWallet.HidePopup();
		popupRecords.HidePopup();
		popupSetting.HidePopup();
	}
	
	
	//Popup
	public void ShowPopupCharacters(){
		popupCharacters.ShowPopup();
	}
	
	public void ShowPopupVehicles(){
		popupVehicles.ShowPopup();
	}	
	
	public void ShowPopupPets(){
		popupPets.ShowPopup();
	}
		
	public void ShowPopupPetInfo(string Code){
		popupPetInfo.ShowPopup();
		popupPetInfo.Renew(Code);
	}
	
	private void ShowPopupCash(){
	}
	
	public void ShowPopupCoin(){
		// Players with 6 or more coins get no offer. The message is formatted with 2, and
		// confirming leads to billing product "015", whose success grants 6 coins and refreshes
		// the main UI if it exists.
		if(GameData.user.Coin.get()>=6){
			return;
		}
		
		Mng_MessageBox.instance.CreateMessageBox_OKCancel(string.Format(Localization.instance.Get("QPurchaseCoinFree"),2.ToString("N0")),this.gameObject,"Show_BillingPopupCoin14");
	}
	
	public void Show_BillingPopupCoin6(){
		CNBillingManager.instance.purchaseItem("007", this.gameObject, "PurchaseCoinFree", -1);
	}
	
	public void Show_BillingPopupCoin14(){
		CNBillingManager.instance.purchaseItem("015", this.gameObject, "PurchaseCoinFree", -1);
	}
	
	private void PurchaseCoinFree(){
		GameData.PurchaseCoin(6,0);
		if(Mng_MainUI.instance!=null){
			Mng_MainUI.instance.RenewAll();
		}
		FrequentFunction.PlayOneShotAudio("Audios/UI/UpgradeSuccess");
	}
	
	public void ShowPopupWallet(int Type){
		popupWallet.ShowPopup();
		popupWallet.Renew(Type);
	}
	
	private void ShowPopupRecords(){
		popupRecords.ShowPopup();
	}
	
	private void ShowPopupSetting(){
		// Works as a toggle: a hidden settings popup opens, and a visible one is closed through
		// its Popup_Setting component.
		if(!popupSetting.gameObject.activeInHierarchy){
			popupSetting.ShowPopup();
		}else{
			Popup_Setting TmpPopupSetting = popupSetting.GetComponent<Popup_Setting>();
			TmpPopupSetting.ClosePopup();
		}
	}
}
