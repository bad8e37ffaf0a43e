/*
 * Ends a play session on Start: it adds a level bonus to the score, updates best and average
 * records, grants experience and gold, shows the totals and saves. One coroutine animates the
 * experience bar while another repeats a tick sound. Clicks are ignored until the bar finishes,
 * and a reserved level-up popup opens at that point. OK and Market load the main menu after a
 * short wait; Market sets two preference flags first. A paid super gift adds three random pets and
 * items.
 */
using UnityEngine;
using System.Collections;

public class Popup_Result : MonoBehaviour {
	public GameObject GO_Block;

	public GameObject GO_BestNotice;
	public PackedSprite PS_BestLight;
	public SpriteText Lbl_TotalScore;
	public SpriteText Lbl_PlayScore;
	public SpriteText Lbl_LevelBonusScore;
	public SpriteText Lbl_MaxComboScore;
	public SpriteText Lbl_GettingGold;
	public SpriteText Lbl_Level;
	public UIProgressBar Prg_Exp;
	public SpriteText Lbl_Exp;

	private float PrgStartingValue;
	private float PrgEndValue;

	private bool ReserveLevelUp;
	private bool IsLoadingScene;

	private bool CanClick;
	// Use this for initialization
	void Start () {
		this.InitUI ();
		this.RenewUI ();
	}
	void InitUI ()
	{
		this.GO_BestNotice.SetActive ( false );
		this.PS_BestLight.Hide ( true );
	}
	void RenewUI ()
	{
		bool TmpSaveRank = false;

		int TmpTotalScore = Mng_Score.instance.GetCurrentTotalScore ();
		int TmpDestroyScore = (int)Mng_Score.instance.DestroyScore;
		int TmpStarScore = (int)Mng_Score.instance.StarScore;

		// The bonus is the level as a percent of play score: 10,000 points at level 12 adds 1,200.
		int TmpLevelBonusScore = (int)( Mng_Score.instance.GetCurrentTotalScore () * GameData.user.Level.get () * 0.01f );
		TmpTotalScore += TmpLevelBonusScore;

		int TmpMaxCombo = Mng_Score.instance.MaxCombo;

		int TmpGetGold = 0, TmpExp = 0;

		Record TmpRecord = GameData.record;
		int TmpBestTotalScore = TmpRecord.GetBestTotalScore ();
		// Best fields change only on a strictly higher total. That also forces a rank upload
		// below.
		if ( TmpTotalScore > TmpBestTotalScore )
		{
			TmpRecord.BestDestroyScore.set ( TmpDestroyScore );
			TmpRecord.BestStarScore.set ( TmpStarScore );
			TmpRecord.BestLevelBonusScore.set ( TmpLevelBonusScore );
			TmpRecord.BestMaxCombo.set ( TmpMaxCombo );

			this.GO_BestNotice.SetActive ( true );
			this.PS_BestLight.Hide ( false );

			TmpSaveRank = true;
		}

		// Rebuilds the past score sum from stored count × average, then adds this game. Example: 4
		// games averaging 1,000 plus 2,000 gives 6,000, divided by 5 for an average of 1,200. The
		// division truncates.
		ulong TmpSumOfScores = (ulong)( TmpRecord.TotalGames.get() * TmpRecord.AverageScore.get() + TmpTotalScore );

		TmpRecord.TotalGames.Add ( 1 );
		TmpRecord.AverageScore.set ( (int)( TmpSumOfScores / (ulong)TmpRecord.TotalGames.get() ) );

		GameData.SetRecords ( TmpRecord );

		this.ReserveLevelUp = false;
		// Bar fraction before this game's experience is added.
		this.PrgStartingValue = (float)GameData.user.Exp.get () / (float)GameData.GetLevelExp ( GameData.user.Level.get () );

		// Level 30 is the cap. At or above it, the level is pinned to 30, experience is cleared
		// and the bar shows full.
		if ( GameData.user.Level.get () < 30 )
		{
			// Experience is 15 per second of play, varied up to 10% either way, and doubled when
			// random item 4 was active.
			TmpExp = (int)( Mng_Timer.PlayTime * 15f * FrequentFunction.GetRandomValue ( 0.9f, 1.1f ) );
			if ( GameData.item.RandomItem == 4 ) TmpExp *= 2;

			int ProvExp = GameData.user.Exp.get () + TmpExp;
			// Reaching the threshold drops any surplus. Experience resets to 0 and the level rises
			// by one. The bar fills to 1 before the level-up popup appears.
			if ( ProvExp >= GameData.GetLevelExp ( GameData.user.Level.get () ) )
			{
				GameData.user.Exp.set ( 0 );
				GameData.user.Level.Add ( 1 );

				this.ReserveLevelUp = true;
				this.PrgEndValue = 1f;
			}
			else
			{
				GameData.user.Exp.Add ( TmpExp );
				this.PrgEndValue = (float)GameData.user.Exp.get () / (float)GameData.GetLevelExp ( GameData.user.Level.get () );
			}
		}
		else
		{
			GameData.user.Level.set ( 30 );
			GameData.user.Exp.set ( 0 );

			this.PrgStartingValue = 1f;
			this.PrgEndValue = 1f;
		}

		// One gold per second played plus one per 100 points, doubled by random item 5, then
		// capped at 5,000.
		TmpGetGold = (int)Mng_Timer.PlayTime + ( TmpTotalScore / 100 );
		if ( GameData.item.RandomItem == 5 ) TmpGetGold *= 2;
		if ( TmpGetGold >= 5000 ) TmpGetGold = 5000;
		GameData.user.Gold.Add ( TmpGetGold );

		this.Lbl_TotalScore.Text = TmpTotalScore.ToString ( "N0" );
		this.Lbl_PlayScore.Text = Mng_Score.instance.GetCurrentTotalScore ().ToString ( "N0" );
		this.Lbl_LevelBonusScore.Text = TmpLevelBonusScore.ToString ( "N0" );
		this.Lbl_MaxComboScore.Text = TmpMaxCombo.ToString ( "N0" );
		this.Lbl_GettingGold.Text = TmpGetGold.ToString ( "N0" );
		this.Lbl_Level.Text = GameData.user.Level.get ().ToString ();
		this.Lbl_Exp.Text = "+" + TmpExp.ToString ( "N0" );

		// Clears the random item so its doubling applies to this result only.
		GameData.item.RandomItem = -1;

		// The rank is uploaded on a new best or on every seventh game, and the counter resets
		// either way.
		++GameData.user.RenewRankCount;
		if ( GameData.user.RenewRankCount >= 7 )
		{
			System.GC.Collect ();
			TmpSaveRank = true;
		}

		if ( TmpSaveRank )
		{
			GameData.user.RenewRankCount = 0;
			RankManager.instance.SaveMyRank ( (ulong)GameData.record.GetBestTotalScore () );
		}

		GameData.SaveGameData ();

		StartCoroutine ( this.RenewPrgInCoroutine ( this.PrgStartingValue, this.PrgEndValue ) );
		StartCoroutine ( this.EffectAudioInCoroutine () );
	}
	private IEnumerator RenewPrgInCoroutine ( float Starting, float Ending )
	{
		this.CanClick = false;

		float TmpValue = Starting;
		if ( Starting == 1f && Ending == 1f )
		{
			Prg_Exp.Value = 1f;
			Prg_Exp.Text = "Max Level";
		}
		else
		{
			float Speed = 0.1f;
			// Speed is bar fraction per second: 0.1, doubled for gains over 0.3 and tripled over
			// 0.6. A gain of 0.5 therefore takes 2.5 seconds.
			if (  Ending - Starting > 0.6f )
				Speed *= 3f;
			else if ( Ending - Starting > 0.3f )
				Speed *= 2f;

			while ( true )
			{
				TmpValue += Time.deltaTime * Speed;
				if ( TmpValue >= Ending ) TmpValue = Ending;

				this.Prg_Exp.Value = TmpValue;
				this.Prg_Exp.Text = ( TmpValue * 100f ).ToString ( "N0" ) + "%";

				yield return new WaitForFixedUpdate ();

				// Checked after the yield, so the final value stays visible for one step before
				// the loop ends.
				if ( TmpValue == Ending ) break;
			}
		}

		if ( this.ReserveLevelUp )
		{
			Instantiate ( Resources.Load ( "Prefabs/Etc/Popups/Popup_LevelUp" ), Vector3.zero, Quaternion.identity );
		}

		this.CanClick = true;
	}
	private IEnumerator EffectAudioInCoroutine ()
	{
		while ( true )
		{
			FrequentFunction.PlayOneShotAudio ( "Audios/UI/ExpUp" );

			yield return new WaitForSeconds ( 0.075f );

			// Ticks every 0.075 seconds until the bar coroutine sets CanClick.
			if ( this.CanClick ) break;
		}
	}
	void CLick_BtnOk ()
	{
		this.GoToMain ( false );
	}
	void CLick_BtnMarket ()
	{
		this.GoToMain ( true );
	}
	void GoToMain ( bool GoToMarket )
	{
		// Ignores clicks while the bar animates, and repeat clicks once loading has begun.
		if ( !this.CanClick ) return;
		if ( this.IsLoadingScene ) return;

		this.IsLoadingScene = true;

		// Brings the block object forward to z -10 while the scene load waits 0.25 seconds.
		GO_Block.transform.localPosition = new Vector3 ( 0f, 0f, -10f);

		FrequentFunction.PlayOneShotAudio ( "Audios/UI/ClickBtn0" );

		if ( GoToMarket )
		{
			PlayerPrefs.SetInt ( "GoToMarket", 1 );
			PlayerPrefs.SetInt ( "GoToLaboratory", 1 );
		}

		StartCoroutine ( this.LoadScene ( "2_MainMenu" ) );
	}
	private IEnumerator LoadScene ( string SceneName )
	{
		yield return new WaitForSeconds ( 0.25f );

		Application.LoadLevel ( SceneName );
	}
	void Click_BtnSuperGift ()
	{
		// Passes this object and the name of PurchaseSuperGift, the method below that grants the
		// gift.
		CNBillingManager.instance.purchaseItem ( "017", gameObject, "PurchaseSuperGift", -1 );
	}
	void PurchaseSuperGift ()
	{
		for ( int i = 0; i < 3; ++i )
		{
			int TmpClass = 0;
			float TmpRandomRate = FrequentFunction.GetRandomValue ( 0f, 1f );
			// Pet class odds are 70% for class 0, 25% for class 1 and 5% for class 2.
			if ( TmpRandomRate < 0.7f )
			{
				TmpClass = 0;
			}
			else if ( TmpRandomRate < 0.95f )
			{
				TmpClass = 1;
			}
			else
			{
				TmpClass = 2;
			}

			Pet TmpPet = new Pet ();

			TmpPet.Type.set ( FrequentFunction.GetRandomValue ( 0, 20 ) );
			TmpPet.Class.set ( TmpClass );
			TmpPet.Level.set ( FrequentFunction.GetRandomValue ( 0, 5 ) );
			TmpPet.Code = GameData.GetSpecialCode ( "P", TmpPet.Type.get (), GameData.pets.Count );

			GameData.PurchasePet ( TmpPet.Type.get (), TmpPet.Class.get(), TmpPet.Level.get(), TmpPet.Code, 0, 0 );
		}

		GameData.item.MovingSpeed.Add ( 3 );
		GameData.item.Small.Add ( 3 );
		GameData.item.FinalFlight.Add ( 3 );
		GameData.item.Book.Add ( 3 );

		GameData.SaveGameData ();

		FrequentFunction.PlayOneShotAudio ( "Audios/UI/PurchasedCharacter" );
	}
}
