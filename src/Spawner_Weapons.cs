using UnityEngine;

/// <summary>
/// Places weapon pickups the player owns, with star patterns whose metal depends on the 40-second
/// step of play.
/// </summary>
public class Spawner_Weapons : MonoBehaviour
{
	public SpriteManager SM_Under;	//무기 아이콘과 각각의 Sprite 별 이펙트용 Sprite가 들어간다.
	public GameObject Pf_WeaponBling;
	public GameObject[] Pf_WeaponIcons;	//무기 아이콘 종류 추가 라인
	public GameObject Pf_Navigation;

	public StarPattern[] SP;	//별 배치 패턴
	public GameObject[] Pf_Star;

	public static Weapon weapon;

	public static int CountOfWeaponIcons;
	private int MaxCountOfWeaponIcons;
	private float SpawnTimeWeapon;

	void Start ()
	{
		CountOfWeaponIcons = 0;
		// Starts at 2; after each timed spawn it becomes the step plus 2, capped at 5.
		MaxCountOfWeaponIcons = 2;

		weapon = GameData.weapon;
	}

	void FixedUpdate ()
	{
		if (Mng_Timer.OnTimer == false)
		{
			return;
		}

		//시간에 따른 함수
		if (Mng_Timer.PlayTime >= SpawnTimeWeapon && CountOfWeaponIcons < MaxCountOfWeaponIcons) 
		{
			SpawnWeapon (true, Mng_BG.GetRandomPosInBackGround(0.95f));

			MaxCountOfWeaponIcons = Mng_Timer.StepOfPlayTime + 2;

			if (MaxCountOfWeaponIcons > 5) 
			{
				MaxCountOfWeaponIcons = 5;
			}
		}

		//시작 후 1분이 지난 후 생성되어 있는게 없으면 무조건 생성
		if (Mng_Timer.StepOfPlayTime > 0 && CountOfWeaponIcons == 0) 
		{
			SpawnWeapon (false, Mng_BG.GetRandomPosInBackGround(0.95f));
		}
	}

	public void SpawnWeapon(bool SpawnStar, Vector3 SpawnPos)
	{
		if (weapon == null)
		{
			return;
		}

		// With no weapon owned there is none to place.
		if (weapon.Bomb.get() + weapon.Tornado.get() + weapon.Laser.get() + weapon.PowerShot.get() + weapon.Suicide.get() + weapon.Shark.get()
			+ weapon.Whirlpool.get() + weapon.Fire.get() + weapon.Freeze.get() + weapon.Timer.get() + weapon.Electricity.get() + weapon.Harpoon.get() <= 0)
		{
			return;
		}

		// Counted before the pick loop, so the fever check below sees this icon.
		CountOfWeaponIcons += 1;//현재 생성 중인 무기 수 증가

		//가지고 있는 무기 중 하나 선정
		int IndexOfWeaponToSpawn = 0;
		bool Confirm = false;
		// Loops until a random index maps to an owned weapon; one is owned, as checked above.
		while (true) 
		{
			IndexOfWeaponToSpawn = Random.Range (0, Pf_WeaponIcons.Length);

			switch (IndexOfWeaponToSpawn) 
			{
				case 0:
					if (weapon.Bomb.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 1:
					if (weapon.Tornado.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 2:
					if (weapon.Laser.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 3:
					if (weapon.PowerShot.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 4:
					if (weapon.Suicide.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 5:
					if (weapon.Shark.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 6:
					if (weapon.Whirlpool.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 7:
					if (weapon.Fire.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 8:
					if (weapon.Freeze.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 9:
					if (weapon.Timer.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 10:
					if (weapon.Electricity.get() > 0) 
					{
						Confirm = true;
					}
					break;

				case 11:
					if (weapon.Harpoon.get() > 0) 
					{
						Confirm = true;
					}
					break;
			}

			//가지고 있는 무기가 생성확정이면 루프에서 나가기
			if (Confirm)
			{
				break;
			}
		}

		//무기와 이펙트 생성
		Transform Tf_WeaponIcon = SM_Under.CreateSprite (Pf_WeaponIcons [IndexOfWeaponToSpawn], SpawnPos, Quaternion.identity).transform;
		Transform Tf_WeaponBling = SM_Under.CreateSprite (Pf_WeaponBling, SpawnPos, transform.rotation).transform;
		Tf_WeaponBling.parent = Tf_WeaponIcon;

		//내비게이션 생성
		if (GameManager.items.WeaponChaser.get() > 0)
		{
			CreateNavigation (Tf_WeaponIcon, 0);
		}

		if (SpawnStar) 
		{
			SpawnStarPattern (SpawnPos);

			//별 생성 후 무기 아이콘 나오기 전까지 생성 불가. 무기 사라질 때 까지 유효
			SpawnTimeWeapon = Mng_Timer.PlayTime + 5.0f;
		}

		// In fever, the first icon on the field gives the player a target to move toward.
		if (Mng_Score.instance.OnFever > 0 && CountOfWeaponIcons == 1) 
		{
			Player player = FindObjectOfType (typeof(Player)) as Player;

			if (player != null) 
			{
				player.FindTargetToMove ();
			}
		}
	}

	//별을 생성하는 함수
	public void SpawnStarPattern(Vector3 SpawnPos)
	{
		StarPattern TmpStarPattern = (StarPattern)Instantiate(SP[Random.Range(0, SP.Length)], SpawnPos, Quaternion.identity);

		switch (Mng_Timer.StepOfPlayTime) 
		{
			case 0:// Bronze
				for (int i = 0; i < TmpStarPattern.Tf_Star.Length; i++) 
				{
					CreateStarBronze (TmpStarPattern.Tf_Star [i]);
				}
				break;

			case 1:// Bronze + Silver
				// For an odd count, the extra star takes the lower metal: with 5 stars, 2 are
				// silver and 3 are bronze.
				int Medial = TmpStarPattern.Tf_Star.Length / 2;
				for (int i = 0; i < TmpStarPattern.Tf_Star.Length; i++) 
				{
					if (i < Medial) 
					{
						CreateStarSilver (TmpStarPattern.Tf_Star [i]);
					} 
					else 
					{
						CreateStarBronze (TmpStarPattern.Tf_Star [i]);
					}
				}
				break;

			case 2:// Silver
				for (int i = 0; i < TmpStarPattern.Tf_Star.Length; i++) 
				{
					CreateStarSilver (TmpStarPattern.Tf_Star [i]);
				}
				break;

			case 3:// Silver + Gold
				int Medial2 = TmpStarPattern.Tf_Star.Length / 2;
				for (int i = 0; i < TmpStarPattern.Tf_Star.Length; i++) 
				{
					if (i < Medial2) 
					{
						CreateStarGold (TmpStarPattern.Tf_Star [i]);
					} 
					else 
					{
						CreateStarSilver (TmpStarPattern.Tf_Star [i]);
					}
				}
				break;

			default:// Gold
				for (int i = 0; i < TmpStarPattern.Tf_Star.Length; i++) 
				{
					CreateStarGold (TmpStarPattern.Tf_Star [i]);
				}
				break;

		}
	}

	void CreateStarBronze(Transform Tf_StarPos)
	{
		Transform Tf_Star = SM_Under.CreateSprite (Pf_Star [0], Tf_StarPos.position, Quaternion.identity).transform;
		Tf_Star.parent = Tf_StarPos;
	}

	void CreateStarSilver(Transform Tf_StarPos)
	{
		Transform Tf_Star = SM_Under.CreateSprite (Pf_Star [1], Tf_StarPos.position, Quaternion.identity).transform;
		Tf_Star.parent = Tf_StarPos;
	}

	void CreateStarGold(Transform Tf_StarPos)
	{
		Transform Tf_Star = SM_Under.CreateSprite (Pf_Star [2], Tf_StarPos.position, Quaternion.identity).transform;
		Tf_Star.parent = Tf_StarPos;
	}

	void CreateNavigation(Transform Tf_Target, int WeaponType)
	{
		Navigation tmpNavigation = (SM_Under.CreateSprite(Pf_Navigation, Player.TfMy.position, Quaternion.identity)).GetComponent<Navigation>();

		if (tmpNavigation != null) 
		{
			tmpNavigation.SetTarget (Tf_Target, WeaponType);
		}
	}
}
