/*
 * Keeps the run's score, combo and fever gauge, and shows them on screen. Enemy kills go through
 * AddDestroyScore, which scales a base value by play-time step, combo tier and fever, then extends
 * the combo. Star pickups go through AddStarScore, which also fills the fever gauge. FixedUpdate
 * ends the combo once Mng_Timer.PlayTime passes a deadline, and the deadline shortens as the tier
 * rises. Every 30 hits raise the tier and show a popup. Start must run before the gauge changes,
 * because it records the progress bar's geometry.
 */
using UnityEngine;



public class Mng_Score : MonoBehaviour
{
	public SpriteText Lbl_Score;
	public SpriteText Lbl_Combo;
	public UIProgressBar Prg_Fever;

	
	public float DestroyScore;
	public float StarScore;
	
	bool OnCombo = false;
	public int CurrentCombo = 0;
	public int MaxCombo = 0;
	float ComboEndTime = 0;
	
	bool OnDisappearComboText = false;
	float ComboTextDisappearTime = 0;
	
	int ComboState	= 0;
	public GameObject TmpComboState;
	
	public int OnFever = 0;
	public float FeverGauge = 0;	
	Vector3 ZeroValuePosOfPrg = Vector3.zero;
	float PrgWidth;
	public static Vector3 PercentPosOfPrg = Vector3.zero;
	float ScreenRate = 0;


	public int Cnt_NormalEnemies = 0;
	public int Cnt_SpecialEnemies = 0;
	//======================================================
	
	
	//======================================================
	private static Mng_Score s_Instance = null;
	public static Mng_Score instance{ get{ if(s_Instance == null) s_Instance = FindObjectOfType(typeof(Mng_Score)) as Mng_Score; return s_Instance;}}
	void OnApplicationQuit()	{	s_Instance = null;	}
	
	
	void Start()
	{
		RenewScore();
		HideComboText();
		
		ZeroValuePosOfPrg = Prg_Fever.transform.position;
		// The gauge's zero point is the bar's position lowered by half its height. FillFeverGauge
		// shifts x from here according to the fill.
		ZeroValuePosOfPrg.y -= Prg_Fever.height * 0.5f;
		PrgWidth = Prg_Fever.width;

		ScreenRate = AManager.instance.ScreenRate;
	}	
	void FixedUpdate()
	{
		// 콤보끊기 시간 체크
		if(OnCombo == true && Mng_Timer.PlayTime > ComboEndTime)
			ResetCombo();
		// The label uses Time.time rather than PlayTime, so it hides one second after the last hit
		// even while Mng_Timer is paused.
		if(OnDisappearComboText == true && Time.time > ComboTextDisappearTime)
			HideComboText();
	}



	public void AddDestroyScore(EnemyType TmpET)
	{
		if(GameManager.gameState == GameState.Stop)
			return;


		float BaseScore = 0;
		// Enemy types other than these two add no score but still extend the combo below.
		switch(TmpET)
		{
			case EnemyType.NormalEnemy:
				BaseScore = 10;
				Cnt_NormalEnemies++;
				break;
			case EnemyType.SpecialEnemy:
				BaseScore = 100;
				Cnt_SpecialEnemies++;
				break;
		}

		BaseScore *= 1 + (Mng_Timer.StepOfPlayTime * 0.1f);
		
		// Example: a normal enemy at step 2 is worth 10 × 1.2 = 12. At combo tier 3 without fever
		// the rate is 1.3, so 15.6 is added. OnFever adds a whole 1 per level.
		float ComboRate = 1 + (ComboState * 0.1f) + OnFever;		
		DestroyScore += BaseScore * ComboRate;

		RenewScore();
		
		Combo();
	}
	public void AddDestroyScore(int TmpScore)
	{
		if(GameManager.gameState == GameState.Stop)
			return;


		DestroyScore += TmpScore;
		RenewScore();
	}
	
	
	
	
	
	public void Combo()
	{
		OnCombo = true;
		// The window is 5 seconds of play time at tier 0 and shrinks by 0.5 per tier, down to 2
		// seconds from tier 6 on.
		ComboEndTime = Mng_Timer.PlayTime;
		switch(ComboState)
		{
			case 0:
				ComboEndTime += 5;
				break;
			case 1:
				ComboEndTime += 4.5f;
				break;
			case 2:
				ComboEndTime += 4;
				break;
			case 3:
				ComboEndTime += 3.5f;
				break;
			case 4:
				ComboEndTime += 3;
				break;
			case 5:
				ComboEndTime += 2.5f;
				break;
			default:
				ComboEndTime += 2;
				break;
		}
		
		CurrentCombo++;
		if(CurrentCombo > MaxCombo)
			MaxCombo = CurrentCombo;
		
		ShowComboText();
		CheckComboState();
	}
	void CheckComboState()
	{
		if(CurrentCombo < 30)
			return;
		
		
		// The tier rises only on exact multiples of 30 that exceed it. Hit 30 at tier 0 shows
		// ComboState0 and moves to tier 1; hit 60 shows ComboState1. Past the cap of 9, each later
		// multiple shows ComboState9 again.
		if(CurrentCombo % 30 == 0 && CurrentCombo / 30 > ComboState)
		{
			if(TmpComboState != null)
				Destroy(TmpComboState);
				
				// The popup sits 100 to 149 units below the player in the player's own frame,
				// converted to screen coordinates centred on the middle of the screen.
				Vector3 CreatePos = Camera.mainCamera.WorldToScreenPoint(
				Player.TfMy.TransformPoint(Vector3.down * Random.Range(100, 150)));
				CreatePos.x -= Screen.width * 0.5f;
				CreatePos.y -= Screen.height * 0.5f;
				CreatePos.z = 0;
				
				TmpComboState = Instantiate(Resources.Load("Prefabs/Play/UI/ComboState" + ComboState.ToString()), CreatePos, Quaternion.identity) as GameObject;
			ComboState++;
			if(ComboState > 9)
				ComboState = 9;
		}
	}
	/// <summary>
	/// The gauge is frozen during fever. On reaching 1 it empties and fever starts; the small margin
	/// lets float steps such as 100 × 0.01, which add up to just under 1, reach it.
	/// </summary>
	void FillFeverGauge(float TmpGauge)
	{
		if(OnFever > 0)
			return;
		
		FeverGauge += TmpGauge;
		if(FeverGauge >= 1 - 0.0001f)
		{
			FeverGauge	= 0;
			StartFever();
		}
			
		Prg_Fever.Value = FeverGauge;
		
		PercentPosOfPrg = ZeroValuePosOfPrg;
		// Example: a half-full gauge on a bar 200 wide with ScreenRate 1 puts the marker 100 units
		// right of the zero point.
		PercentPosOfPrg.x += FeverGauge * PrgWidth * ScreenRate;
	}
	void StartFever()
	{
		if(OnFever > 0)
			return;
		
		Instantiate(Resources.Load("Prefabs/Play/UI/Fever"), Vector3.zero, Quaternion.identity);
	}
	
	
	
	
	public void ResetCombo()
	{
		OnCombo = false;
		CurrentCombo = 0;
		ComboState = 0;
	}
	
	void ShowComboText()
	{
		Lbl_Combo.Text = CurrentCombo.ToString();
		Lbl_Combo.gameObject.SetActive(true);
		OnDisappearComboText = true;
		ComboTextDisappearTime = Time.time + 1.0f;
	}
	void HideComboText()
	{
		Lbl_Combo.gameObject.SetActive(false);
		OnDisappearComboText = false;
	}
	
	
	
	
	
	
	
	
	public void AddStarScore(int TmpScore)
	{
		if(GameManager.gameState == GameState.Stop)
			return;
		
		StarScore += TmpScore;
		
		// Only star values 5, 10 and 15 feed the gauge. Any other value adds score only.
		if(TmpScore == 5)
			FillFeverGauge(0.01f);
		else if(TmpScore == 10)
			FillFeverGauge(0.0125f);
		else if(TmpScore == 15)
			FillFeverGauge(0.015f);
		
		RenewScore();
	}
	public int GetCurrentTotalScore()
	{
		// The float sum is truncated, so 15.6 + 20 gives 35.
		return (int)(DestroyScore + StarScore);
	}
	void RenewScore()
	{	
		Lbl_Score.Text = GetCurrentTotalScore().ToString("N0");
	}
}
