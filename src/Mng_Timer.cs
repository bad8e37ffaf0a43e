/*
 * Holds the play clock as static state shared with other scripts. Update adds scaled frame time
 * while OnTimer is set, and FixedUpdate turns the total into 40-second steps that trigger
 * background changes and a speed-up popup. Awake resets every static, so a new scene starts at
 * zero with a scale of 1.
 */
using UnityEngine;



public class Mng_Timer : MonoBehaviour
{
	public static bool OnTimer;
	public static float PlayTime;
	public static int StepOfPlayTime;
	public static float TimeScale;

	int LastTimeOfChangingBackGround;
	int LastTimeOfIncreasingLevelOfDifficulty;

	//======================================================
	void Awake()
	{
		TimeScale = 1;
		OnTimer	= false;
		PlayTime = 0;
		StepOfPlayTime = 0;
	}

	//======================================================
	public static void StartTimer()
	{
		OnTimer	= true;
		PlayTime = 0;
	}
	public static void PauseOnTimer()
	{
		OnTimer	= false;
	}
	public static void PauseOffTimer()
	{
		OnTimer	= true;
	}
	
	
	void FixedUpdate()
	{
		SetTimer();
	}
	void Update()
	{
		if(OnTimer == false)
			return;
		
		
		PlayTime += Time.deltaTime * TimeScale;
	}	
	
	
	
	
	void SetTimer()
	{			
		// 배경 체크하여 변경하기
		StepOfPlayTime = (int)(PlayTime / 40);
		// The step is play time divided by 40, so 95 seconds gives step 2. The speed-up popup
		// appears on steps 1 to 6, that is at 40, 80 and so on up to 240 seconds.
		if(LastTimeOfChangingBackGround != StepOfPlayTime)
		{
			LastTimeOfChangingBackGround = StepOfPlayTime;
			ChangeBackGround();
		}
		
		
		// 레벨 체크해서 스피드 증가시키기
		if(StepOfPlayTime < 7 && LastTimeOfIncreasingLevelOfDifficulty != StepOfPlayTime)
		{
			LastTimeOfIncreasingLevelOfDifficulty = StepOfPlayTime;
			CreateSpeedUp();
		}
	}
	void CreateSpeedUp()
	{
		Instantiate(Resources.Load("Prefabs/Play/UI/Effect_SpeedUp"));
	}
	void ChangeBackGround()
	{
		int BackGroundIndex = LastTimeOfChangingBackGround % 3;		
	}
	
	
	
	public static void AddTimeScale(float TmpScale)
	{
		TimeScale += TmpScale;
	}
}
