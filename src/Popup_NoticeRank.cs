/*
 * Fills a rank-change notice: arrow state 0 for a rise and 1 for a drop, plus the change amount,
 * current rank, ID and time texts. ClosePopup destroys the notice.
 */
using UnityEngine;

public class Popup_NoticeRank : MonoBehaviour {
	public UIStateToggleBtn TBtn_Arrow;
	public SpriteText Lbl_Change;
	public SpriteText Lbl_CurrentRank;
	public SpriteText Lbl_ID;
	public SpriteText Lbl_Time;

	public void Init(bool IsUp, int Change, int CurrentRank, string ID, string StrTime) {
		if(IsUp)
			TBtn_Arrow.SetState(0);
		else
			TBtn_Arrow.SetState(1);
		
		Lbl_Change.Text = Change.ToString();
		Lbl_CurrentRank.Text = CurrentRank.ToString();
		Lbl_ID.Text = ID;
		Lbl_Time.Text = StrTime;
	}
	
	void ClosePopup() {
		Destroy(gameObject);
	}
}
