/*
 * Awake resets the shared on-screen count, schedules the first normal, special, organized-line and
 * sniper spawns against play time, and loads the step-0 normal enemy prefab. StartSpawn is public
 * and not called here; it rings the screen with the opening enemies. While Mng_Timer.OnTimer is
 * set, FixedUpdate swaps the normal prefab as the step rises, refills normal enemies whenever the
 * static CountOfCurrentNormalEnemies falls below the running total, and fires each timed spawn
 * once play time passes its scheduled time. Every timed spawn sets its own next time, and special
 * enemies and snipers appear one second after a warning is placed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives all enemy spawning from play time; the difficulty tables key on whole 40-second steps played.
/// </summary>
public class Spawner_Enemies : MonoBehaviour
{
	public SpriteManager SM_EnemiesNormal;		//현재 사용중인 SpriteManager
	private GameObject Pf_NormalEnemies;					//일반 적 Prefab 파일
	public GameObject Pf_OrganizedEnemy;		//일렬종대 적
	public GameObject[] Pf_SpecialEnemies;	//특수 적 종류수만큼 추가 라인
	public GameObject Pf_EnemySniper;

	public int CountOfStartingEnemies;			//게임 처음 시작시 화면에 있어야하는 적의 수

	/// <summary>
	/// The target count of normal enemies; the refill in FixedUpdate keeps spawning until the
	/// on-screen count catches up with it.
	/// </summary>
	private int CountOfSpawnedNormalEnemies;	//스폰된 총 일반 적 수
	public static int CountOfCurrentNormalEnemies;//화면상에 남아있는 일반 적 수

	private float SpawnTimeOfNormalEnemies;	//다음 일반 적 생성 시간 설정
	private float SpawnTimeOfSpecialEnemies;//다음 특수 적 생성 시간 설정
	private float SpawnTimeOfEnemySniper;
	private float SpawnTimeOfOrganizedEnemies;

	private int CurrentNormalEnemyType;

	void Awake()
	{
		// Static fields outlive a scene, so the shared count is zeroed each time this component
		// wakes.
		CountOfCurrentNormalEnemies = 0;
		SpawnTimeOfNormalEnemies = GetIntervalTimeOfSpawningNormalEnemies ();//기본 적이 처음 생성까지 걸리는 시간
		SpawnTimeOfSpecialEnemies = GetIntervalTimeOfSpawningSpecialEnemies ();//특수 적이 처음 생성까지 걸리는 시간
		// These are absolute play times: at step 0 the first organized line comes 45 to 55 seconds
		// in and the first sniper 60 to 70 seconds in.
		SpawnTimeOfOrganizedEnemies = 15f + GetIntervalTimeOfSpawningSpecialEnemies ();
		SpawnTimeOfEnemySniper = 30f + GetIntervalTimeOfSpawningSpecialEnemies ();

		// CurrentNormalEnemyType is still 0 here, so this loads NormalEnemy0.
		ChangeLevelOfDifficulty ();
	}

	public void StartSpawn()
	{
		// With CountOfStartingEnemies 10, each of the four sides gets 2 enemies and the 2 left
		// over go to random camera-edge spots.
		int CountRow = CountOfStartingEnemies / 4;
		int CountLeftOver = CountOfStartingEnemies % 4;

		Vector3 SpawnPos = Vector3.zero;
		float BG_Width = Mng_BG.Width;
		float BG_Height = Mng_BG.Height;
		// Half the screen size divided by RateOfScreen; the side rows are placed 5% beyond it
		// around the camera.
		float ScreenWidth = Screen.width * 0.5f / CameraController.RateOfScreen;
		float ScreenHeight = Screen.height * 0.5f / CameraController.RateOfScreen;

		for (int i = 0; i < 4; i++)
		{
			for (int k = 0; k < CountRow; k++)
			{
				SpawnPos = Vector3.zero;

				//스폰 위치설정
				switch (i)
				{
					case 0:// 위쪽 줄
						SpawnPos.x += Random.Range (-ScreenWidth, ScreenWidth);
						SpawnPos.y += (ScreenHeight) * 1.05f;

						break;

					case 1:// 아래쪽 줄
						SpawnPos.x += Random.Range (-ScreenWidth, ScreenWidth);
						SpawnPos.y += -(ScreenHeight * 1.05f);
						break;

					case 2:// 오른쪽 줄
						SpawnPos.x += (ScreenWidth) * 1.05f;
						SpawnPos.y += Random.Range (-ScreenHeight, ScreenHeight);
						break;

					case 3:// 왼쪽 줄
						SpawnPos.x += -(ScreenWidth * 1.05f);
						SpawnPos.y += Random.Range (-ScreenHeight, ScreenHeight);
						break;
				}
				SpawnPos += Camera.main.transform.position;	//실제 카메라 위치로 이동
				// Z is flattened after adding the camera position, so the camera's depth never
				// carries into the spawn point.
				SpawnPos.z = 0;

				//배경 바깥일 경우 그에 맞게 변경
				if (SpawnPos.x < -BG_Width)
				{
					// Any coordinate past the background bound is pulled back to 5% outside it;
					// with BG_Width 1000, an x of -1200 becomes -1050.
					SpawnPos.x = -(BG_Width * 1.05f);
				}

				else if (SpawnPos.x > BG_Width)
				{
					SpawnPos.x = BG_Width * 1.05f;
				}

				if (SpawnPos.y < -BG_Height)
				{
					SpawnPos.y = -(BG_Height * 1.05f);
				}

				else if (SpawnPos.y > BG_Height)
				{
					SpawnPos.y = BG_Height * 1.05f;
				}

				SpawnNormalEnemies (SpawnPos, true, true, false);
			}
		}

		for (int i = 0; i < CountLeftOver; i++)
		{
			// Each call passes true for the total count, so the opening enemies raise the refill
			// target one by one.
			SpawnNormalEnemies (Mng_BG.GetRandomPosAtCameraEdge(1.05f), true, true, false);
		}
	}

	void FixedUpdate()
	{
		if (Mng_Timer.OnTimer == false)
		{
			return;
		}

		// Changes the enemy prefab only for steps 0 to 7, so from step 8 on the NormalEnemy7
		// prefab remains.
		if (Mng_Timer.StepOfPlayTime < 8 && Mng_Timer.StepOfPlayTime != CurrentNormalEnemyType) 
		{
			CurrentNormalEnemyType = Mng_Timer.StepOfPlayTime;

			ChangeLevelOfDifficulty ();
		}

		//일반 적 소환
		if (CountOfCurrentNormalEnemies < CountOfSpawnedNormalEnemies) 
		{
			// Refill spawns leave the total alone, so at most one enemy per fixed step is added
			// until the on-screen count reaches the target.
			SpawnNormalEnemies (Mng_BG.GetRandomPosAtBackGroundEdge(1.05f), false, true, false);
		}

		//시간에 따른 함수
		float TmpPlayTime = Mng_Timer.PlayTime;
		if (TmpPlayTime >= SpawnTimeOfNormalEnemies) 
		{
			// Timed spawns raise the total and reschedule, so the target grows by one about every
			// 7 to 8 seconds of play.
			SpawnNormalEnemies (Mng_BG.GetRandomPosAtCameraEdge(1.05f), true, true, true);
		}

		if (TmpPlayTime >= SpawnTimeOfSpecialEnemies) 
		{
			// The integer range gives types 0 to 5, so Pf_SpecialEnemies needs at least six
			// entries.
			ReserveSpawnSpecialEnemies (Random.Range (0, 6), true);
		}

		if (TmpPlayTime >= SpawnTimeOfEnemySniper)
		{
			ReserveSpawnEnemySniper (true);
		}

		if (TmpPlayTime >= SpawnTimeOfOrganizedEnemies)
		{
			// The coroutine reschedules itself before its first yield, so the next fixed step does
			// not start a second line.
			StartCoroutine (SpawnOrganizedEnemy ());
		}
	}


	/// <summary>
	/// IncreaseTotalCount raises the refill target, IncreaseCurrentCount makes the spawned enemy
	/// call Count, and RenewSpawnTime sets the next timed spawn.
	/// </summary>
	void SpawnNormalEnemies (Vector3 SpawnPos, bool IncreaseTotalCount, bool IncreaseCurrentCount, bool RenewSpawnTime)
	{
		if (IncreaseTotalCount) 
		{
			CountOfSpawnedNormalEnemies += 1;
		}

		if (IncreaseCurrentCount) 
		{
			EnemyNormal EN = SM_EnemiesNormal.CreateSprite (Pf_NormalEnemies, SpawnPos, Quaternion.identity).GetComponent<EnemyNormal>();

			if (EN != null) 
			{
				EN.Count ();
			}
		} 
		else 
		{
			SM_EnemiesNormal.CreateSprite (Pf_NormalEnemies, SpawnPos, Quaternion.identity);
		}

		// Worked example: at step 3 with play time 100, the next timed normal spawn is due at
		// 107.7.
		if (RenewSpawnTime) 
		{
			//적 생성 후 다음 생성 시간 설정
			SpawnTimeOfNormalEnemies = Mng_Timer.PlayTime + GetIntervalTimeOfSpawningNormalEnemies();
		}
	}

	/// <summary>
	/// Shrinks from 8 seconds at step 0 to 7 seconds from step 9 on.
	/// </summary>
	float GetIntervalTimeOfSpawningNormalEnemies()
	{
		float IntervalTime = 0;
		switch (Mng_Timer.StepOfPlayTime) 
		{
			case 0:
				IntervalTime = 8;
				break;

			case 1:
				IntervalTime = 7.9f;
				break;

			case 2:
				IntervalTime = 7.8f;
				break;

			case 3:
				IntervalTime = 7.7f;
				break;

			case 4:
				IntervalTime = 7.6f;
				break;

			case 5:
				IntervalTime = 7.5f;
				break;

			case 6:
				IntervalTime = 7.4f;
				break;

			case 7:
				IntervalTime = 7.2f;
				break;

			case 8:
				IntervalTime = 7.1f;
				break;

			case 9:
				IntervalTime = 7.0f;
				break;

			default:
				IntervalTime = 7f;
				break;
		}

		return IntervalTime;
	}

	void ReserveSpawnSpecialEnemies (int Type, bool RenewSpawnTime)
	{
		// Treated as an offset from the camera: it is added to the camera position below and again
		// in SpawnSpecialEnemy.
		Vector3 SpawnPosOfSpecialEnemy = Mng_BG.GetRandomPosAtScreenEdge(1);

		Vector3 CurrentCamPos = Camera.main.transform.position;

		// Kept as a camera-relative offset 15% farther out; it becomes a world position only after
		// the one-second delay, using the camera position at that moment.
		Vector3 SpawnPos_OfEnemy = SpawnPosOfSpecialEnemy * 1.15f;
		Vector3 SpawnPos_OfAlert = SpawnPosOfSpecialEnemy + CurrentCamPos;
		SpawnPos_OfAlert.z = 0f;

		// The warning is pulled 70 times ScreenRate toward the camera on each axis, so it sits
		// inside the view near the edge where the enemy will appear.
		if (SpawnPos_OfAlert.x < CurrentCamPos.x)
		{
			SpawnPos_OfAlert.x += 70 * AManager.instance.ScreenRate;
		}

		else
		{
			SpawnPos_OfAlert.x -= 70 * AManager.instance.ScreenRate;
		}

		if (SpawnPos_OfAlert.y < CurrentCamPos.y) 
		{
			SpawnPos_OfAlert.y += 70 * AManager.instance.ScreenRate;
		}

		else
		{
			SpawnPos_OfAlert.y -= 70 * AManager.instance.ScreenRate;
		}

		//월드좌표 -> NGUI좌표
		SpawnPos_OfAlert = Camera.mainCamera.WorldToScreenPoint (SpawnPos_OfAlert);
		// WorldToScreenPoint measures from the bottom-left corner; subtracting half the screen
		// makes the position relative to the screen centre.
		SpawnPos_OfAlert.x -= Screen.width * 0.5f;
		SpawnPos_OfAlert.y -= Screen.height * 0.5f;

		Instantiate (Resources.Load ("Prefabs/Play/UI/Alert"), SpawnPos_OfAlert, Quaternion.identity);

		// The enemy follows the warning after the one-second wait inside the coroutine.
		StartCoroutine (SpawnSpecialEnemy (Type, SpawnPos_OfEnemy));

		if (RenewSpawnTime) 
		{
			SpawnTimeOfSpecialEnemies = Mng_Timer.PlayTime + GetIntervalTimeOfSpawningSpecialEnemies();
		}

	}

	IEnumerator SpawnSpecialEnemy (int Type, Vector3 SpawnPosOfSpecialEnemy)
	{
		yield return new WaitForSeconds(1f);

		Vector3 CurrentCamPos = Camera.main.transform.position;
		//월드 상의 위치로 변경
		SpawnPosOfSpecialEnemy = SpawnPosOfSpecialEnemy + CurrentCamPos;
		SpawnPosOfSpecialEnemy.z = 0;

		EtcSpriteManager.SM.CreateSprite (Pf_SpecialEnemies [Type], SpawnPosOfSpecialEnemy, Quaternion.identity);
	}

	void ReserveSpawnEnemySniper (bool RenewSpawnTime)
	{
		// The sniper starts 15% outside the background edge and aims at the player's position
		// taken now, not when it appears.
		Vector3 SpawnPos = Mng_BG.GetRandomPosAtBackGroundEdge (1.15f);

		Vector3 TargetPos = Player.TfMy.position;

		//물리적 레이저
		Vector3 Direction = (TargetPos - SpawnPos).normalized;

		Transform Tf_Laser = (Transform)Instantiate (Resources.Load ("Prefabs/Play/UI/Laser", typeof(Transform)), TargetPos, Quaternion.identity);
		// The laser's right axis points from the player back toward the spawn point.
		Tf_Laser.right = -Direction;

		StartCoroutine (SpawnEnemySniper (SpawnPos, TargetPos));

		if (RenewSpawnTime) 
		{
			// The integer Random.Range gives whole seconds from 15 to 39.
			SpawnTimeOfEnemySniper = Mng_Timer.PlayTime + Random.Range (15, 40);
		}
	}

	IEnumerator SpawnEnemySniper (Vector3 SpawnPos, Vector3 PlayerPos)
	{
		yield return new WaitForSeconds (1f);

		EnemySniper TmpEnemySniper = EtcSpriteManager.SM.CreateSprite (Pf_EnemySniper, SpawnPos, Quaternion.identity).GetComponent<EnemySniper>();

		if (TmpEnemySniper != null) 
		{
			// Init gets the target position captured when the warning was placed, so the sniper
			// fires along the laser that was shown.
			TmpEnemySniper.Init (PlayerPos);
		}
	}

	/// <summary>
	/// Each step lowers the window by 2 seconds: 30 to 40 at step 0, and 10 to 20 from step
	/// 10 on.
	/// </summary>
	float GetIntervalTimeOfSpawningSpecialEnemies()
	{
		float IntervalTime = 0;
		switch (Mng_Timer.StepOfPlayTime) 
		{
			case 0:
				IntervalTime = Random.Range (30f, 40f);
				break;

			case 1:
				IntervalTime = Random.Range (28f, 38f);
				break;

			case 2:
				IntervalTime = Random.Range (26f, 36f);
				break;

			case 3:
				IntervalTime = Random.Range (24f, 34f);
				break;

			case 4:
				IntervalTime = Random.Range (22f, 32f);
				break;

			case 5:
				IntervalTime = Random.Range (20f, 30f);
				break;

			case 6:
				IntervalTime = Random.Range (18f, 28f);
				break;

			case 7:
				IntervalTime = Random.Range (16f, 26f);
				break;

			case 8:
				IntervalTime = Random.Range (14f, 24f);
				break;

			case 9:
				IntervalTime = Random.Range (12f, 22f);
				break;

			default:
				IntervalTime = Random.Range (10f, 20f);
				break;
		}

		return IntervalTime;
	}

	IEnumerator SpawnOrganizedEnemy ()
	{
		// Set before the first yield; since StartCoroutine runs up to that point at once,
		// FixedUpdate sees the new time straight away.
		SpawnTimeOfOrganizedEnemies = Mng_Timer.PlayTime + GetIntervalTimeOfSpawningSpecialEnemies();

		int IntervalPixel = 100;

		int RndDirection = Random.Range (0, 4);	// 상하좌우 4방향 랜덤
		int CountOfEnemies = 0;				//일렬종대 적 개수
		Vector3 SpawnPos = Vector3.zero;

		//시작 위치와 적의 수
		switch (RndDirection) 
		{
			case 0: // 좌측 상단
				SpawnPos.x = -Mng_BG.Width * 1.05f;
				SpawnPos.y = Mng_BG.Height * 1.05f;

				// With Mng_BG.Height 500 this gives 10, and the loops below use 11 slots 100
				// apart, from 525 down to -475.
				CountOfEnemies = (int)(Mng_BG.Height * 2 / IntervalPixel);

				break;

			case 1: // 우측 상단
				SpawnPos.x = Mng_BG.Width * 1.05f;
				SpawnPos.y = Mng_BG.Height * 1.05f;

				CountOfEnemies = (int)(Mng_BG.Height * 2 / IntervalPixel);

				break;

			case 2: // 우측 상단
				SpawnPos.x = Mng_BG.Width * 1.05f;
				SpawnPos.y = Mng_BG.Height * 1.05f;

				CountOfEnemies = (int)(Mng_BG.Width * 2 / IntervalPixel);

				break;

			case 3: // 우측 하단
				SpawnPos.x = Mng_BG.Width * 1.05f;
				SpawnPos.y = -Mng_BG.Height * 1.05f;

				CountOfEnemies = (int)(Mng_BG.Width * 2 / IntervalPixel);

				break;
		}

		// Hole falls in 0 to CountOfEnemies - 1, so one slot in each line stays empty, at the same
		// place in every wave.
		int Hole = Random.Range (0, CountOfEnemies);

		//적의 만큼 반복한다.
		int MaxCountOfLoop = Mng_Timer.StepOfPlayTime / 2 + 1;
		// Waves are step / 2 + 1: one wave at steps 0 and 1, three at steps 4 and 5.
		int CountOfCurrentLoop = 0;
		while (CountOfCurrentLoop < MaxCountOfLoop)
		{
			// Each wave restarts from the same corner, so later waves follow the earlier one along
			// the same line.
			Vector3 TmpSpawnPos = SpawnPos;

			switch (RndDirection) 
			{
				case 0: // 좌측 상단
					for (int i = 0; i < CountOfEnemies + 1; i++) 
					{
						if (i != Hole) 
						{
							SM_EnemiesNormal.CreateSprite (Pf_OrganizedEnemy, TmpSpawnPos, Quaternion.Euler (0, 0, -90));
						}
						//아래로 Pixel만큼 이동
						TmpSpawnPos.y -= IntervalPixel;
					}

					break;

				case 1: // 우측 상단
					for (int i = 0; i < CountOfEnemies + 1; i++) 
					{
						if (i != Hole) 
						{
							SM_EnemiesNormal.CreateSprite (Pf_OrganizedEnemy, TmpSpawnPos, Quaternion.Euler (0, 0, 90));
						}
						//아래로 Pixel만큼 이동
						TmpSpawnPos.y -= IntervalPixel;
					}

					break;

				case 2: // 우측 상단
					for (int i = 0; i < CountOfEnemies + 1; i++) 
					{
						if (i != Hole) 
						{
							SM_EnemiesNormal.CreateSprite (Pf_OrganizedEnemy, TmpSpawnPos, Quaternion.Euler (0, 0, 180));
						}
						//좌측으로 Pixel 만큼 이동
						TmpSpawnPos.x -= IntervalPixel;
					}

					break;

				case 3: // 우측 하단
					for (int i = 0; i < CountOfEnemies + 1; i++)
					{
						if (i != Hole) 
						{
							SM_EnemiesNormal.CreateSprite (Pf_OrganizedEnemy, TmpSpawnPos, Quaternion.identity);
						}
						//좌측으로 Pixel만큼 이동
						TmpSpawnPos.x -= IntervalPixel;
					}

					break;
			}

			CountOfCurrentLoop ++;
			// Dividing by TimeScale keeps waves 0.5 seconds apart in scaled game time; a TimeScale
			// of 2 gives 0.25 real seconds.
			yield return new WaitForSeconds (0.5f / Mng_Timer.TimeScale);
		}
	}

	/// <summary>
	/// Loads NormalEnemy followed by the current type number; FixedUpdate raises the type only up
	/// to 7.
	/// </summary>
	void ChangeLevelOfDifficulty()
	{
		//현재 시간에 따라 적 종류 변경
		Pf_NormalEnemies = (GameObject)Resources.Load("Prefabs/Play/Enemies/NormalEnemy" + CurrentNormalEnemyType.ToString());
	}
}
