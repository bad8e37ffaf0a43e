/*
 * Fills a scroll list from RankManager's rank list and shows the player's own rank. RenewAll is
 * called from Start, runs both steps and rebuilds the whole view each time it is called. The
 * own-rank step compares the new rank with the rank saved in GameData.record and spawns a
 * rank-change message box when the rank has moved. It then stores the new last rank and best rank
 * and saves.
 */
using UnityEngine;

public class Mng_Rank : MonoBehaviour {
	public UIScrollList ScrollList_Rank;
	public SpriteText Lbl_MyRank;
	
	// Use this for initialization
	void Start () {
		RenewAll();
	}
	
	public void RenewAll() {
		ShowRankList();
		ShowMyRank();
	}
	
	void ShowRankList() {
		ScrollList_Rank.ClearList(true);
		if(RankManager.instance.rank_list.Count > 0) {
			UIListItemContainer uiLIC = (UIListItemContainer)Resources.Load("2_MainMenu/LIC", typeof(UIListItemContainer));
			RankInfo rankinfo = (RankInfo)Resources.Load("2_MainMenu/RankInfo", typeof(RankInfo));
			
			for(int i=0; i<RankManager.instance.rank_list.Count; ++i) {
				RankStruct rank = (RankStruct)RankManager.instance.rank_list[i];
				
				UIListItemContainer container = (UIListItemContainer)Instantiate(uiLIC);
				
				RankInfo TmpRankInfo;
				// The player's own entry is matched by device ID and gets the separate RankInfoMy
				// prefab. The displayed rank is the 1-based list position, so the first entry
				// shows 1.
				if(!string.Equals(rank.DeviceID, RankManager.instance.My_Device))
					TmpRankInfo = (RankInfo)Instantiate(rankinfo, container.transform.position, container.transform.rotation);
				else
					TmpRankInfo = (RankInfo)Instantiate((RankInfo)Resources.Load("2_MainMenu/RankInfoMy", typeof(RankInfo)), container.transform.position, container.transform.rotation);
				TmpRankInfo.Init(i+1, rank.ID, rank.Score.ToString("N0"));
				
				container.MakeChild(TmpRankInfo.gameObject);
				ScrollList_Rank.AddItem(container);
			}
		}
		ScrollList_Rank.UpdateCamera();
	}
	
	void ShowMyRank() {
		ulong My_Rank = RankManager.instance.GetMyRank();
		ulong My_Score = RankManager.instance.GetMyScore();
		string My_ID = RankManager.instance.GetMyID();
		
		// A zero rank, a zero score or an empty ID counts as having no rank. In that case the
		// localized "NoRank" text is shown and the saved record is left untouched.
		if(My_Rank > 0 && My_Score > 0 && !string.IsNullOrEmpty(My_ID)) {
			Lbl_MyRank.Text = My_Rank.ToString("N0");
			
			if(GameData.record.LastRank > 0) {
				// Smaller numbers are better ranks. Last 10 and now 7 gives Init(0, 3); last 7 and
				// now 10 gives Init(1, 3). An equal rank, or no saved rank (0), shows nothing.
				if(My_Rank < GameData.record.LastRank) {	// higher
					ulong Amount = GameData.record.LastRank - My_Rank;
					MessageBox_RankState TmpMessageBoxRankState = (MessageBox_RankState)Instantiate(Resources.Load("MessageBox/MessageBox_RankState", typeof(MessageBox_RankState)));
					TmpMessageBoxRankState.Init(0, Amount);
				}
				else if(My_Rank > GameData.record.LastRank) {	// worse
					ulong Amount = My_Rank - GameData.record.LastRank;
					MessageBox_RankState TmpMessageBoxRankState = (MessageBox_RankState)Instantiate(Resources.Load("MessageBox/MessageBox_RankState", typeof(MessageBox_RankState)));
					TmpMessageBoxRankState.Init(1, Amount);
				}
			}
			
			// The rank is stored before saving, so a second RenewAll with an unchanged rank spawns
			// no further message box.
			GameData.record.LastRank = My_Rank;
			if(GameData.record.BestRank == 0 || My_Rank < GameData.record.BestRank)
				GameData.record.BestRank = My_Rank;
			GameData.SaveGameData();
		}
		else {
			Lbl_MyRank.Text = Localization.instance.Get("NoRank");
		}
	}
}
