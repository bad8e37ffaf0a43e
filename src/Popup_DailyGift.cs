/*
 * Shows the seven daily reward amounts and marks the one for the current login streak. When
 * GetDaysSinceLastLogin is positive, it also adds that reward's gold, then saves.
 */
using UnityEngine;

public class Popup_DailyGift : PopupParent {
	public SpriteText[] Lbl_Price;
	public SpriteText Lbl_ContinuityDay;
	public Transform Tf_SelectedBling;
	
	public override void Renew() {
		Lbl_Price[0].Text = CVPrice.DailyReward0.ToString("N0");
		Lbl_Price[1].Text = CVPrice.DailyReward1.ToString("N0");
		Lbl_Price[2].Text = CVPrice.DailyReward2.ToString("N0");
		Lbl_Price[3].Text = CVPrice.DailyReward3.ToString("N0");
		Lbl_Price[4].Text = CVPrice.DailyReward4.ToString("N0");
		Lbl_Price[5].Text = CVPrice.DailyReward5.ToString("N0");
		Lbl_Price[6].Text = CVPrice.DailyReward6.ToString("N0");

		Lbl_ContinuityDay.Text = GameData.user.Continuity.get().ToString();
		// Continuity is 1-based and clamped to the label range: day 1 gives index 0, day 0 gives
		// 0, and day 9 with seven labels gives 6. The same index picks the gift and places the
		// highlight in front of that label's parent.
		int SelectedGiftIndex = GameData.user.Continuity.get() - 1;
		if(SelectedGiftIndex < 0)
			SelectedGiftIndex = 0;
		if(SelectedGiftIndex >= Lbl_Price.Length) {
			SelectedGiftIndex = Lbl_Price.Length - 1;
		}
		
		if(GameData.GetDaysSinceLastLogin() > 0) {
			int GiftPrice = 0;
			switch(SelectedGiftIndex) {
			case 0:
				GiftPrice = CVPrice.DailyReward0;
				break;
			case 1:
				GiftPrice = CVPrice.DailyReward1;
				break;
			case 2:
				GiftPrice = CVPrice.DailyReward2;
				break;
			case 3:
				GiftPrice = CVPrice.DailyReward3;
				break;
			case 4:
				GiftPrice = CVPrice.DailyReward4;
				break;
			case 5:
				GiftPrice = CVPrice.DailyReward5;
				break;
			case 6:
				GiftPrice = CVPrice.DailyReward6;
				break;
			}
			// A positive amount adds gold here; Popup_Pets passes a negative amount to spend it.
			GameData.PurchaseGold(GiftPrice);
			Mng_MainUI.instance.RenewUI_GoldCash();
			FrequentFunction.PlayOneShotAudio("Audios/UI/ConsumeGold");
		}
		
		// SelectedBling Position
		Tf_SelectedBling.position = Lbl_Price[SelectedGiftIndex].transform.parent.transform.position + Vector3.forward * (-5.0f);
		
		GameData.SaveGameData();
	}
	
	void Die() {
		HidePopup();
	}
}
