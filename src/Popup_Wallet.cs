/*
 * Shop popup with six slots for one currency at a time. Renew(int) stores the selected type and
 * fills every slot's icon, quantity and price. Each slot button then calls Purchase, which
 * dispatches on that stored type. Quantities and prices come from fixed tables in GetQuantity and
 * GetPrice, keyed by type and slot.
 */
using UnityEngine;

public class Popup_Wallet : PopupParent {
	public PackedSprite[] PS_Icon;
	public PackedSprite[] PS_PriceIcon;
	public SpriteText[] Lbl_ItemQuantity;
	public SpriteText[] Lbl_ItemPrice;
	
	/// <summary>
	/// Stays 0 until Renew(int) runs, so purchases before that use the gold tables.
	/// </summary>
	int SelectedItemType = 0;
	
	/// <summary>
	/// 0:Gold	1:Cash	2:Coin
	/// </summary>
	public override void Renew (int TmpType)
	{
		SelectedItemType = TmpType;
		// Each of the four arrays needs at least six entries.
		for(int i=0 ; i<6 ; i++){
			PS_Icon[i].PlayAnim(SelectedItemType);
			if(SelectedItemType == 1)
				PS_PriceIcon[i].Hide(true);
			else
				PS_PriceIcon[i].Hide(false);
			Lbl_ItemQuantity[i].Text = GetQuantity(i).ToString("N0");
			// Type 1 prices go through the localized money format with two trailing spaces; other
			// types print the plain number.
			string TmpText = string.Format(TmpType == 1 ? Localization.instance.Get("Money") : "{0}", GetPrice(i).ToString("N0"));
			if(TmpType == 1)
				TmpText += "  ";
			Lbl_ItemPrice[i].Text = TmpText;
		}
	}
	
	void Click_Btn0 ()
	{
		Purchase(0);
	}
	void Click_Btn1 ()
	{
		Purchase(1);
	}
	void Click_Btn2 ()
	{
		Purchase(2);
	}
	void Click_Btn3 ()
	{
		Purchase(3);
	}
	void Click_Btn4 ()
	{
		Purchase(4);
	}
	void Click_Btn5 ()
	{
		Purchase(5);
	}
	void Purchase (int TmpIndex)
	{
		switch(SelectedItemType){
		case 0:	PurchaseGold(TmpIndex);	break;
		case 1:	PurchaseCash(TmpIndex);	break;
		case 2:	PurchaseCoin(TmpIndex);	break;
		}
	}
	void PurchaseGold (int TmpIndex)
	{
		int MyPrice = GetPrice(TmpIndex);
		// Gold is paid with cash: for example, slot 2 takes 100 cash for 5,200 gold. With less
		// cash, a message is shown and no purchase call is made.
		if(GameData.user.Cash.Get() < MyPrice){
			FrequentFunction.PlayOneShotAudio("Audios/UI/CanNot");
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughCash"));
		}else{
			GameData.PurchaseGold(GetQuantity(TmpIndex), MyPrice);
			FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeCash");
			Mng_MainUI.instance.RenewUI_GoldCash();
		}
	}
	void PurchaseCash (int TmpIndex)
	{
		// This path passes only the quantity and checks no balance here.
		GameData.PurchaseCash(GetQuantity(TmpIndex));
		Mng_MainUI.instance.RenewUI_GoldCash();
		FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeCash");
	}
	void PurchaseCoin (int TmpIndex)
	{
		int TmpPrice = GetPrice(TmpIndex);
		// Coins are also paid with cash: for example, slot 0 takes 30 cash for 5 coins.
		if(GameData.user.Cash.Get() < TmpPrice){
			FrequentFunction.PlayOneShotAudio("Audios/UI/CanNot");
			Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("NotEnoughCash"));
		}else{
			GameData.PurchaseCoin(GetQuantity(TmpIndex), TmpPrice);
			Mng_MainUI.instance.RenewUI_GoldCash();
			FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeCash");
		}
	}
	int GetQuantity (int SlotIndex)
	{
		// A slot outside 0 to 5 or a type outside 0 to 2 returns 0.
		int TmpQuantity = 0;
		switch(SelectedItemType){
		case 0:
			switch(SlotIndex){
			case 0:	TmpQuantity = 500;		break;
			case 1:	TmpQuantity = 2500;		break;
			case 2:	TmpQuantity = 5200;		break;
			case 3:	TmpQuantity = 11000;	break;
			case 4:	TmpQuantity = 28000;	break;
			case 5:	TmpQuantity = 88000;	break;
			}
		break;
		case 1:
			switch(SlotIndex){
			case 0:	TmpQuantity = 60;		break;
			case 1:	TmpQuantity = 320;		break;
			case 2:	TmpQuantity = 750;		break;
			case 3:	TmpQuantity = 1320;		break;
			case 4:	TmpQuantity = 2280;		break;
			case 5:	TmpQuantity = 5780;		break;
			}
		break;
		case 2:
			switch(SlotIndex){
			case 0:	TmpQuantity = 5;		break;
			case 1:	TmpQuantity = 11;		break;
			case 2:	TmpQuantity = 23;		break;
			case 3:	TmpQuantity = 50;		break;
			case 4:	TmpQuantity = 118;		break;
			case 5:	TmpQuantity = 208;		break;
			}
		break;
		}
		
		return TmpQuantity;
	}
	int GetPrice (int SlotIndex)
	{
		// Laid out like GetQuantity; an unmatched slot or type returns 0.
		int TmpPrice = 0;
		switch(SelectedItemType){
		case 0:
			switch(SlotIndex){
			case 0:	TmpPrice = 10;		break;
			case 1:	TmpPrice = 50;		break;
			case 2:	TmpPrice = 100;		break;
			case 3:	TmpPrice = 200;		break;
			case 4:	TmpPrice = 500;		break;
			case 5:	TmpPrice = 1500;	break;
			}
			break;
		case 1:
			switch(SlotIndex){
			case 0:	TmpPrice = 6;		break;
			case 1:	TmpPrice = 30;		break;
			case 2:	TmpPrice = 68;		break;
			case 3:	TmpPrice = 118;		break;
			case 4:	TmpPrice = 198;		break;
			case 5:	TmpPrice = 488;		break;
			}
			break;
		case 2:
			switch(SlotIndex){
			case 0:	TmpPrice = 30;		break;
			case 1:	TmpPrice = 60;		break;
			case 2:	TmpPrice = 120;		break;
			case 3:	TmpPrice = 250;		break;
			case 4:	TmpPrice = 580;		break;
			case 5:	TmpPrice = 1000;	break;
			}
			break;
		}
		return TmpPrice;
	}
	void ClosePopup ()
	{
		HidePopup();
	}
}
