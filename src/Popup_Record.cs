/*
 * Record popup showing stored best and cumulative scores, plus a saved highlight screenshot that
 * can be zoomed to full screen. Start captures the screenshot button's size, position and return
 * scale, and fills the labels once. Renew loads the image file at most once. Click_BtnScreenShot
 * toggles zoom with tweens and blocks further clicks until StopAnimOfScreenShot runs; ClosePopup
 * does nothing while the button is detached from the popup.
 */
using UnityEngine;

public class Popup_Record : PopupParent {
	public SpriteText Lbl_BestRank;
	public SpriteText Lbl_BestTotalScore;
	public SpriteText Lbl_BestDestroyScore;
	public SpriteText Lbl_BestStarScore;
	public SpriteText Lbl_BestLevelBonusScore;
	public SpriteText Lbl_BestMaxCombo;
	public SpriteText Lbl_TotalGames;
	public SpriteText Lbl_AccumulatedScore;
	public SpriteText Lbl_AverageScoreSmall;
	public SpriteText Lbl_AverageScoreLarge;
	
	bool LoadedImage = false;
	public UIButton Btn_ScreenShot;
	
	Vector2 Init_Size;
	Vector3 Init_Pos;
	Vector3 Init_Scale;
	
	public float AnimTime;
	bool IsPlayingAnimOfScreenShot;
	bool CloseUpOfScreenShot;
	
	void Start () {
		CloseUpOfScreenShot = false;
		Init_Size = new Vector2(Btn_ScreenShot.width, Btn_ScreenShot.height);
		Init_Pos = Btn_ScreenShot.transform.position;
		// A popup scale other than one is kept as the return scale; otherwise the screen rate is
		// used.
		if(transform.localScale != Vector3.one){
			Init_Scale = transform.localScale;
		}else{
			Init_Scale = Vector3.one*AManager.instance.ScreenRate;
		}
		RenewPopupRecord();
	}
	
	public override void Renew () {
		if(LoadedImage == true)
			return;
		
		Load_HighLightScreenshot();
	}
	void Load_HighLightScreenshot ()
	{
		string MyFileName = "HighLightScreenshot.png";
		string MyFilePath = Application.persistentDataPath+"/"+MyFileName;
		// Without a saved file LoadedImage stays false, so every Renew checks again.
		if(System.IO.File.Exists(MyFilePath) == false)
			return;
		
		byte[] MyByteOfFile = System.IO.File.ReadAllBytes(MyFilePath);
		// LoadImage replaces this starting size with the image's own dimensions.
		Texture2D MyTexture = new Texture2D(Screen.width, Screen.height);
		MyTexture.LoadImage(MyByteOfFile);
		Btn_ScreenShot.SetTexture(MyTexture);
		
		LoadedImage = true;
	}
	void RenewPopupRecord ()
	{
		Record MyRecord = GameData.record;
		if(MyRecord == null)
			return;
		
		if(MyRecord.BestRank > 0){
			Lbl_BestRank.Text = MyRecord.BestRank.ToString("N0");
		}else{
			Lbl_BestRank.Text = Localization.instance.Get("NoRank");
		}
		Lbl_BestTotalScore.Text = MyRecord.GetBestTotalScore().ToString("N0");
		Lbl_BestDestroyScore.Text = MyRecord.BestDestroyScore.Get().ToString("N0");
		Lbl_BestStarScore.Text = MyRecord.BestStarScore.Get().ToString("N0");
		Lbl_BestLevelBonusScore.Text = MyRecord.BestLevelBonusScore.Get().ToString("N0");
		Lbl_BestMaxCombo.Text = MyRecord.BestMaxCombo.Get().ToString();
		
		Lbl_TotalGames.Text = MyRecord.TotalGames.Get().ToString("N0");
		// Accumulated score is derived, not stored: for example, 12 games at an average of 3,500
		// gives 42,000.
		Lbl_AccumulatedScore.Text = (MyRecord.TotalGames.Get()*MyRecord.AverageScore.Get()).ToString("N0");
		Lbl_AverageScoreSmall.Text = MyRecord.AverageScore.Get().ToString("N0");
		Lbl_AverageScoreLarge.Text = MyRecord.AverageScore.Get().ToString("N0");
	}
	
	void Click_BtnScreenShot ()
	{
		if(IsPlayingAnimOfScreenShot == true)
			return;
		
		// Zooming out tweens back to the saved scale and position; the button is reparented only
		// when the tween ends.
		if(CloseUpOfScreenShot == true){
			CloseUpOfScreenShot = false;
			IsPlayingAnimOfScreenShot = true;
			
			Vector3 ToScale = Init_Scale;
			iTween.ScaleTo(Btn_ScreenShot.gameObject, iTween.Hash("scale", ToScale, "time", AnimTime, "easeType", "linear"));
			
			Vector3[] Paths = new Vector3[2];
			Paths[0] = Btn_ScreenShot.transform.position;
			Paths[1] = Init_Pos;
			iTween.MoveTo(Btn_ScreenShot.gameObject, iTween.Hash("path", Paths, "time", AnimTime, "easetype", "linear", "orienttopath", false));
		}else{
			CloseUpOfScreenShot = true;
			IsPlayingAnimOfScreenShot = true;
			// Detached so the popup's own scale does not multiply the zoom scale.
			Btn_ScreenShot.transform.parent = null;
			Vector3 ToScale = Vector3.one;
			// Float division: a 320 wide button on a 1280 wide screen scales x by 4.
			ToScale.x *= Screen.width/Init_Size.x;
			ToScale.y *= Screen.height/Init_Size.y;
			iTween.ScaleTo(Btn_ScreenShot.gameObject, iTween.Hash("scale", ToScale, "time", AnimTime, "easeType", "linear"));
			
			Vector3[] Paths = new Vector3[2];
			Paths[0] = Btn_ScreenShot.transform.position;
			Paths[1] = new Vector3(0, 0, 10f);
			iTween.MoveTo(Btn_ScreenShot.gameObject, iTween.Hash("path", Paths, "time", AnimTime, "easetype", "linear", "orienttopath", false));
		}
		// Waits 10 percent longer than the tweens, so both finish before clicks are accepted
		// again.
		Invoke("StopAnimOfScreenShot", AnimTime*1.1f);
	}
	void StopAnimOfScreenShot ()
	{
		CancelInvoke("StopAnimOfScreenShot");
		IsPlayingAnimOfScreenShot = false;
		if(CloseUpOfScreenShot == false){
			Btn_ScreenShot.transform.parent = transform;
		}
	}
	
	void ClosePopup ()
	{
		// Closing is ignored while the screenshot is zoomed, or still animating back while
		// detached.
		if(Btn_ScreenShot.transform.parent == null)
			return;
		
		HidePopup();
	}
}
