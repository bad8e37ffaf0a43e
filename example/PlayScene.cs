// The scene "3_Play" as the scene file holds it, and the prefab setups of the round's prefabs.
using UnityEngine;

public static class PlayScene
{
	public static void Build()
	{
		// The camera: SetCamera sizes it, CameraController follows the player, ShakeCamera shakes it.
		GameObject TmpCamera = new GameObject("Main Camera");
		TmpCamera.tag = "MainCamera";
		TmpCamera.AddComponent<Camera>().orthographic = true;
		TmpCamera.AddComponent<SetCamera>().ScreenRate = 0.5f;
		TmpCamera.AddComponent<CameraController>();
		TmpCamera.AddComponent<ShakeCamera>();

		// The play UI, in screen pixels from the centre.
		Transform TmpUI = new GameObject("PlayUI").transform;
		SpriteText TmpLbl_Score = Add<SpriteText>("Lbl_Score", TmpUI);
		SpriteText TmpLbl_Combo = Add<SpriteText>("Lbl_Combo", TmpUI);
		UIProgressBar TmpPrg_Fever = Add<UIProgressBar>("Prg_Fever", TmpUI);
		TmpPrg_Fever.width = 200;
		TmpPrg_Fever.height = 20;
		TmpPrg_Fever.transform.position = new Vector3(-100, 440, 0);
		UIProgressBar TmpPrg_Health = Add<UIProgressBar>("Prg_Health", TmpUI);
		PackedSprite TmpPS_RedAlert = Add<PackedSprite>("PS_RedAlert", TmpUI);
		SpriteText TmpLbl_Ability_R = Add<SpriteText>("Lbl_Ability_R", TmpUI);
		SpriteText TmpLbl_Ability_A = Add<SpriteText>("Lbl_Ability_A", TmpUI);
		SpriteText TmpLbl_Ability_C = Add<SpriteText>("Lbl_Ability_C", TmpUI);

		// The player: the body, its health (the character and vehicle are put beside it), the normal
		// attack and the pickup collider.
		GameObject TmpPlayerGO = new GameObject("Player");
		TmpPlayerGO.tag = "PlayerBody";
		Player TmpPlayer = TmpPlayerGO.AddComponent<Player>();
		TmpPlayer.MovingSpeed = 0.25f;
		TmpPlayer.PS_Bouble = Add<ParticleSystem>("PS_Bouble", TmpPlayerGO.transform);
		AddCollider(TmpPlayerGO, 20f);

		PlayerHealth TmpHealth = Add<PlayerHealth>("PlayerHealth", TmpPlayerGO.transform);
		TmpHealth.Prg_Health = TmpPrg_Health;
		TmpHealth.PS_RedAlert = TmpPS_RedAlert;
		TmpHealth.Lbl_Ability_R = TmpLbl_Ability_R;
		TmpHealth.Lbl_Ability_A = TmpLbl_Ability_A;
		TmpHealth.Lbl_Ability_C = TmpLbl_Ability_C;
		// The scene holds a character and a vehicle on the player; the round replaces them.
		TmpHealth.PS_Character = AddSprite(Add<PackedSprite>("Sprite", Child("Character", TmpPlayerGO.transform)).gameObject, 2, 0.5f);
		TmpHealth.PS_Vehicle = AddSprite(Add<PackedSprite>("Sprite", Child("Vehicle", TmpPlayerGO.transform)).gameObject, 2, 0.5f);

		PlayerNormalAttack TmpAttack = Add<PlayerNormalAttack>("NormalAttack", TmpPlayerGO.transform);
		TmpAttack.IntervalTimeOfFire = 0.5f;
		TmpAttack.gameObject.AddComponent<AudioSource>();
		AddCollider(TmpAttack.gameObject, 1f);

		ExpandedColliderOfPlayer TmpExpanded = Add<ExpandedColliderOfPlayer>("ExpandedCollider", TmpPlayerGO.transform);
		TmpExpanded.gameObject.tag = "PlayerLarge";
		TmpExpanded.gameObject.AddComponent<AudioSource>();
		AddCollider(TmpExpanded.gameObject, 60f);
		TmpExpanded.Pf_StarUI = new GameObject[3];
		for(int i = 0; i < 3; i++)
			TmpExpanded.Pf_StarUI[i] = (GameObject)Resources.Load("Prefabs/Play/UI/UIStar" + i);

		// The pets follow the player: the first slot is the default one.
		for(int i = 0; i < 2; i++)
		{
			Controller_Pet TmpPet = new GameObject("Controller_Pet" + i).AddComponent<Controller_Pet>();
			TmpPet.Tf_Target = TmpPlayerGO.transform;
			TmpPet.IsDefault = i == 0;
			TmpPet.Distance = 60f;
			TmpPet.Speed = 300f;
		}

		// The tutorial comes before the game manager, which starts it.
		Mng_Tutorial TmpTutorial = new GameObject("Mng_Tutorial").AddComponent<Mng_Tutorial>();
		TmpTutorial.Lbl_Tutorial = Add<SpriteText>("Lbl_Tutorial", TmpTutorial.transform);
		TmpTutorial.PS_PointCircle = Add<PackedSprite>("PS_PointCircle", TmpTutorial.transform).gameObject;
		TmpTutorial.PS_Hand = Add<PackedSprite>("PS_Hand", TmpTutorial.transform).gameObject;
		TmpTutorial.PS_Enemy = Add<PackedSprite>("PS_Enemy", TmpTutorial.transform).gameObject;
		Scenes.Button(TmpTutorial, "Click_BtnSkip", null, "Btn_Skip").Text = "Skip";

		GameManager TmpManager = new GameObject("GameManager").AddComponent<GameManager>();
		TmpManager.Btn_Pause = Scenes.Button(TmpManager, "CreatePopopPause", TmpUI, "Btn_Pause").gameObject;

		// The controller and its joystick of four arrows.
		Mng_Control TmpControl = new GameObject("Mng_Control").AddComponent<Mng_Control>();
		TmpControl.player = TmpPlayer;
		TmpControl.Tf_ThumbArea = Child("ThumbArea", TmpControl.transform);
		TmpControl.Tf_ThumbFinger = Child("ThumbFinger", TmpControl.transform);
		TmpControl.GO_JoyStick = Child("JoyStick", TmpControl.transform).gameObject;
		TmpControl.PS_ArrowUp = Add<PackedSprite>("ArrowUp", TmpControl.GO_JoyStick.transform);
		TmpControl.PS_ArrowDown = Add<PackedSprite>("ArrowDown", TmpControl.GO_JoyStick.transform);
		TmpControl.PS_ArrowLeft = Add<PackedSprite>("ArrowLeft", TmpControl.GO_JoyStick.transform);
		TmpControl.PS_ArrowRight = Add<PackedSprite>("ArrowRight", TmpControl.GO_JoyStick.transform);

		Mng_Score TmpScore = new GameObject("Mng_Score").AddComponent<Mng_Score>();
		TmpScore.Lbl_Score = TmpLbl_Score;
		TmpScore.Lbl_Combo = TmpLbl_Combo;
		TmpScore.Prg_Fever = TmpPrg_Fever;

		new GameObject("Mng_Timer").AddComponent<Mng_Timer>();

		// The spawners and the sprite managers they make sprites with.
		Spawner_Enemies TmpEnemies = new GameObject("Spawner_Enemies").AddComponent<Spawner_Enemies>();
		TmpEnemies.SM_EnemiesNormal = Add<SpriteManager>("SM_EnemiesNormal", TmpEnemies.transform);
		TmpEnemies.CountOfStartingEnemies = 10;
		TmpEnemies.Pf_OrganizedEnemy = (GameObject)Resources.Load("Prefabs/Play/Enemies/EnemyOrganized");
		TmpEnemies.Pf_EnemySniper = (GameObject)Resources.Load("Prefabs/Play/Enemies/EnemySniper");
		TmpEnemies.Pf_SpecialEnemies = new GameObject[SpecialEnemies.Length];
		for(int i = 0; i < SpecialEnemies.Length; i++)
			TmpEnemies.Pf_SpecialEnemies[i] = (GameObject)Resources.Load("Prefabs/Play/Enemies/" + SpecialEnemies[i]);

		GameObject TmpEtc = new GameObject("EtcSpriteManager");
		TmpEtc.AddComponent<SpriteManager>();
		TmpEtc.AddComponent<EtcSpriteManager>();

		Spawner_Weapons TmpWeapons = new GameObject("Spawner_Weapons").AddComponent<Spawner_Weapons>();
		TmpWeapons.SM_Under = Add<SpriteManager>("SM_Under", TmpWeapons.transform);
		TmpWeapons.Pf_WeaponBling = (GameObject)Resources.Load("Prefabs/Play/WeaponIcons/WeaponBling");
		TmpWeapons.Pf_Navigation = (GameObject)Resources.Load("Prefabs/Play/UI/Navigation");
		TmpWeapons.Pf_WeaponIcons = new GameObject[Weapons.Length];
		for(int i = 0; i < Weapons.Length; i++)
			TmpWeapons.Pf_WeaponIcons[i] = (GameObject)Resources.Load("Prefabs/Play/WeaponIcons/WeaponIcon" + i);
		TmpWeapons.SP = new StarPattern[3];
		for(int i = 0; i < 3; i++)
			TmpWeapons.SP[i] = (StarPattern)Resources.Load("Prefabs/Play/Stars/StarPattern" + i, typeof(StarPattern));
		TmpWeapons.Pf_Star = new GameObject[3];
		for(int i = 0; i < 3; i++)
			TmpWeapons.Pf_Star[i] = (GameObject)Resources.Load("Prefabs/Play/Stars/" + Stars[i]);

		new GameObject("Spawner_BGObjects").AddComponent<Spawner_BGObjects>();

		Mng_Effect TmpEffect = new GameObject("Mng_Effect").AddComponent<Mng_Effect>();
		TmpEffect.Pf_BlackAsh = (GameObject)Resources.Load("Prefabs/Play/Particles/BlackAsh");
		TmpEffect.Pf_Electricity = (GameObject)Resources.Load("Prefabs/Play/Particles/Electricity");
		TmpEffect.Pf_HitWhite = (GameObject)Resources.Load("Prefabs/Play/Particles/HitWhite");
		TmpEffect.Pf_IceCube = (GameObject)Resources.Load("Prefabs/Play/Effects/IceCube");
		TmpEffect.Pf_IcePowder = (GameObject)Resources.Load("Prefabs/Play/Particles/IcePowder");

		Mng_Voice TmpVoice = new GameObject("Mng_Voice").AddComponent<Mng_Voice>();
		TmpVoice.Voice_Damaged = new AudioClip[3];
		TmpVoice.Voice_NormalAttack = new AudioClip[3];
		for(int i = 0; i < 3; i++)
		{
			TmpVoice.Voice_Damaged[i] = Clip("Audios/Play/Voice/Damaged/0/" + i);
			TmpVoice.Voice_NormalAttack[i] = Clip("Audios/Play/Voice/Attack/" + i);
		}
		TmpVoice.Voice_Bomb = Clip("Audios/Play/Voice/Bomb");
		TmpVoice.Voice_Ice = Clip("Audios/Play/Voice/Ice");
		TmpVoice.Voice_Tornado = Clip("Audios/Play/Voice/Tornado");
		TmpVoice.Voice_Thunder = Clip("Audios/Play/Voice/Thunder");
		TmpVoice.Voice_Whirlpool = Clip("Audios/Play/Voice/Whirlpool");
		TmpVoice.Voice_Laser = Clip("Audios/Play/Voice/Laser");
		TmpVoice.Voice_Gun = Clip("Audios/Play/Voice/Gun");
		TmpVoice.Voice_Rocket = Clip("Audios/Play/Voice/Rocket");

		new GameObject("RenderingEffect").AddComponent<RenderingEffect>();

		new GameObject("BackGround").AddComponent<BackGround>().BGTextureSize = new Vector2(Mng_BG.Width * 2, Mng_BG.Height * 2);
	}

	// The special enemies in the order the spawner's table holds them.
	static readonly string[] SpecialEnemies = { "Enemy007", "EnemyBomb", "EnemyCushion", "EnemyGuided", "EnemyScatter", "EnemyTargeting" };
	// The weapons in the order of the weapon icons (Spawner_Weapons.SpawnWeapon).
	static readonly string[] Weapons = { "Weapon_Bomb", "Weapon_Tornado", "Weapon_Laser", "Weapon_PowershotCreator", "Weapon_Suicide", "Weapon_Shark",
		"Weapon_Whirlpool", "Weapon_Fire", "Weapon_Ice", "Weapon_Timer", "Weapon_Electricity", "Weapon_Harpoon" };
	static readonly string[] Stars = { "StarBronze", "StarSilver", "StarGold" };

	static Transform Child(string Name, Transform Parent)
	{
		Transform TmpTf = new GameObject(Name).transform;
		TmpTf.parent = Parent;
		return TmpTf;
	}

	static T Add<T>(string Name, Transform Parent) where T : Component
	{
		return Child(Name, Parent).gameObject.AddComponent<T>();
	}

	static SphereCollider AddCollider(GameObject Go, float Radius)
	{
		SphereCollider TmpCollider = Go.AddComponent<SphereCollider>();
		TmpCollider.radius = Radius;
		TmpCollider.isTrigger = true;
		return TmpCollider;
	}

	static AudioClip Clip(string Path)
	{
		return (AudioClip)Resources.Load(Path, typeof(AudioClip));
	}

	// A sprite with the given number of animations, each lasting Length seconds.
	static PackedSprite AddSprite(GameObject Go, int CountOfAnimations, float Length)
	{
		PackedSprite TmpSprite = Go.GetComponent<PackedSprite>() ?? Go.AddComponent<PackedSprite>();
		TmpSprite.animations = new UVAnimation[CountOfAnimations];
		for(int i = 0; i < CountOfAnimations; i++)
		{
			TmpSprite.animations[i] = new UVAnimation();
			TmpSprite.animations[i].length = Length;
		}
		return TmpSprite;
	}

	public static void RegisterPrefabs()
	{
		PlayerPrefabs();
		EnemyPrefabs();
		WeaponPrefabs();
		PickupPrefabs();
		ItemPrefabs();
		UIPrefabs();
		ResultPrefabs();
	}

	// The end of the round: the revival bomb that clears the area, and the weapon a level-up unlocks
	// (one animation per weapon).
	static void ResultPrefabs()
	{
		WeaponPrefab("Weapon_RevivalBomb", "WeaponBomb", 150f);
		Host.RegisterPrefab("Prefabs/Etc/Popups/Popup_GetWeapon", Go =>
		{
			Go.GetComponent<Popup_GetWeapon>().PS_Weapons = AddSprite(Add<PackedSprite>("PS_Weapons", Go.transform).gameObject, 12, 0.5f);
			Scenes.Buttons(Go.GetComponent<Popup_GetWeapon>(), null, "Click_BtnClose");
			Scenes.Block(Go.transform);
		});
		Scenes.PrefabButtons("Prefabs/Etc/Popups/Popup_LevelUp", "Click_BtnClose");
		Scenes.PrefabButtons("Prefabs/Etc/Popups/Popup_Result", "CLick_BtnOk", "CLick_BtnMarket", "Click_BtnSuperGift");
		Scenes.PrefabButtons("Prefabs/Play/UI/Popup_RevivalWithCash", "Click_BtnRevivalWithCash", "ClosePopup");
	}

	// The characters, vehicles and pets: a root with the sprite on a child (two animations: idle, swim).
	static void PlayerPrefabs()
	{
		for(int i = 0; i < 3; i++)
		{
			Host.RegisterPrefab("Prefabs/Play/Characters/Character" + i, Go => AddSprite(Add<PackedSprite>("Sprite", Go.transform).gameObject, 2, 0.5f));
			Host.RegisterPrefab("Prefabs/Play/Vehicles/Vehicle" + i, Go => AddSprite(Add<PackedSprite>("Sprite", Go.transform).gameObject, 2, 0.5f));
			Host.RegisterPrefab("Prefabs/Play/NormalWeapon/NormalWeapon" + i, Go =>
			{
				Go.tag = "WeaponHarpoon";
				Go.AddComponent<Arrow>().Speed = 800f;
				AddCollider(Go, 10f);
			});
		}
	}

	// Normal enemies (tagged for the normal attack to aim at) and the special ones; each is made by a
	// sprite manager, so each carries its sprite.
	static void EnemyPrefabs()
	{
		for(int i = 0; i < 8; i++)
		{
			Host.RegisterPrefab("Prefabs/Play/Enemies/NormalEnemy" + i, Go =>
			{
				Go.tag = "MissileNormal";
				EnemyNormal TmpEnemy = Go.AddComponent<EnemyNormal>();
				TmpEnemy.enemyType = EnemyType.NormalEnemy;
				TmpEnemy.Speed = 100f;
				AddSprite(Go, 2, 0.5f);
				AddCollider(Go, 15f);
			});
		}
		Host.RegisterPrefab("Prefabs/Play/Enemies/EnemyOrganized", Go =>
		{
			Go.tag = "MissileNormal";
			Go.GetComponent<EnemyOrganized>().Speed = 150f;
			AddSprite(Go, 2, 0.5f);
			AddCollider(Go, 15f);
		});
		foreach(string Name in new[] { "Enemy007", "EnemyBomb", "EnemyCushion", "EnemyGuided", "EnemyScatter", "EnemyTargeting", "EnemySniper",
			"Enemy007Mini", "EnemyBombMini", "EnemyScatterMini" })
		{
			Host.RegisterPrefab("Prefabs/Play/Enemies/" + Name, Go =>
			{
				SpecialEnemyParent TmpEnemy = (SpecialEnemyParent)Go.GetComponent(Name);
				TmpEnemy.enemyType = EnemyType.SpecialEnemy;
				TmpEnemy.Speed = 200f;
				TmpEnemy.Damage = 0.3f;
				TmpEnemy.AddDestroyScore = true;
				AddSprite(Go, 2, 0.5f);
				AddCollider(Go, 20f);
				SpecialEnemySettings(TmpEnemy);
			});
		}
		// The particles of a hit or a dying enemy, of a hit on the player, and the sniper's aim line go
		// after their time.
		foreach(string Path in new[] { "Prefabs/Play/Particles/BlackAsh", "Prefabs/Play/Particles/HitWhite", "Prefabs/Play/Particles/Electricity",
			"Prefabs/Play/Particles/IcePowder", "Prefabs/Play/Particles/Pt_Damaged", "Prefabs/Play/Effects/SniperBomb", "Prefabs/Play/UI/Laser" })
			Host.RegisterPrefab(Path, Go => Go.AddComponent<ReserveDestroy>().DestroyTime = 1f);
		// The texts that rise over the player, as the damage text does.
		Host.RegisterPrefab("Prefabs/Play/UI/TextAvoid", Go => Go.AddComponent<DamageEffect>());
		Host.RegisterPrefab("Prefabs/Play/UI/TextCritical", Go => Go.AddComponent<DamageEffect>());
	}

	// What a special enemy's prefab holds beyond the common parts: its own speed and timings, and the
	// missiles it fires.
	static void SpecialEnemySettings(SpecialEnemyParent TmpEnemy)
	{
		if(TmpEnemy is Enemy007 TmpEnemy007)
		{
			TmpEnemy007.Speed = 80f;
			TmpEnemy007.IntervalTimeFire = 1.5f;
			TmpEnemy007.Pf_Enemy007Mini = (GameObject)Resources.Load("Prefabs/Play/Enemies/Enemy007Mini");
		}
		else if(TmpEnemy is EnemyBomb TmpBomb)
			TmpBomb.Pf_MissileBombMini = (GameObject)Resources.Load("Prefabs/Play/Enemies/EnemyBombMini");
		else if(TmpEnemy is EnemyScatter TmpScatter)
		{
			TmpScatter.Speed = 60f;
			TmpScatter.RotationSpeed = 120f;
			TmpScatter.IntervalTimeFire = 0.3f;
			TmpScatter.Pf_MissileScatterMini = (GameObject)Resources.Load("Prefabs/Play/Enemies/EnemyScatterMini");
		}
		else if(TmpEnemy is EnemyCushion TmpCushion)
		{
			TmpCushion.rotspeed = 360f;
			TmpCushion.CountOfCushion = 3;
		}
		else if(TmpEnemy is EnemyGuided TmpGuided)
		{
			TmpGuided.TimeToLive = 6f;
			TmpGuided.RotationDamping = 2f;
		}
		else if(TmpEnemy is EnemySniper)
			TmpEnemy.Speed = 1000f;
	}

	// The weapon icons carry the weapon they give.
	static void WeaponPrefabs()
	{
		for(int i = 0; i < Weapons.Length; i++)
		{
			string Weapon = Weapons[i];
			Host.RegisterPrefab("Prefabs/Play/WeaponIcons/WeaponIcon" + i, Go =>
			{
				Go.tag = "WeaponIcon";
				Go.AddComponent<WeaponIcon>().Pf_Weapon = (GameObject)Resources.Load("4_Play/Weapons/" + Weapon);
				AddSprite(Go, 1, 0.5f);
				AddCollider(Go, 20f);
			});
		}
		Host.RegisterPrefab("Prefabs/Play/WeaponIcons/WeaponBling", Go => AddSprite(Go, 1, 0.5f));
		// Each weapon's trigger, tagged for the enemies to tell the weapons apart.
		WeaponPrefab("Weapon_Bomb", "WeaponBomb", 150f);
		WeaponPrefab("Weapon_SuicideBomb", "WeaponBomb", 150f);
		WeaponPrefab("Weapon_Ice", "WeaponIce", 150f);
		WeaponPrefab("Weapon_Fire", "WeaponFire", 80f);
		WeaponPrefab("Weapon_Whirlpool", "WeaponWhirlpool", 0f);
		WeaponPrefab("Weapon_Tornado", "WeaponTornado", 60f, Go =>
		{
			Go.GetComponent<Weapon_Tornado>().MovingSpeed = 300f;
			Go.GetComponent<Weapon_Tornado>().RotateSpeed = 720f;
		});
		WeaponPrefab("Weapon_Shark", "WeaponShark", 40f, Go =>
		{
			Go.GetComponent<Weapon_Shark>().Speed = 500f;
			Go.GetComponent<Weapon_Shark>().CountOfCushion = 2;
		});
		WeaponPrefab("Weapon_Powershot", "WeaponPowerShot", 40f, Go => Go.GetComponent<Weapon_Powershot>().Speed = 600f);
		WeaponPrefab("Weapon_Bullet", "WeaponHarpoon", 10f, Go => Go.GetComponent<Weapon_Bullet>().Speed = 900f);
		WeaponPrefab("Weapon_PowershotCreator", null, 0f, Go =>
		{
			Go.GetComponent<Weapon_PowershotCreator>().FillingSpeed = 0.5f;
			Go.GetComponent<Weapon_PowershotCreator>().Pf_PowerShot = (GameObject)Resources.Load("4_Play/Weapons/Weapon_Powershot");
		});
		WeaponPrefab("Weapon_Suicide", null, 0f, Go => Go.GetComponent<Weapon_Suicide>().Pf_SuicideBomb = (GameObject)Resources.Load("4_Play/Weapons/Weapon_SuicideBomb"));
		WeaponPrefab("Weapon_Harpoon", null, 0f, Go => Go.GetComponent<Weapon_Harpoon>().Pf_Bullet = (GameObject)Resources.Load("4_Play/Weapons/Weapon_Bullet"));
		WeaponPrefab("Weapon_Timer", null, 0f, Go =>
		{
			Go.GetComponent<Weapon_Timer>().TimeOfFadeOut = 1f;
			Go.GetComponent<Weapon_Timer>().SpeedOfEnlarge = 2f;
		});
		// The laser's trigger turns on a child.
		WeaponPrefab("Weapon_Laser", null, 0f, Go =>
		{
			Weapon_Laser TmpLaser = Go.GetComponent<Weapon_Laser>();
			TmpLaser.Tf_Collider = Child("Collider", Go.transform);
			TmpLaser.Tf_Collider.gameObject.tag = "WeaponLaser";
			AddCollider(TmpLaser.Tf_Collider.gameObject, 150f);
		});
		// The electricity is a bar across the field between its two ends; its box collider is a row
		// of spheres here.
		WeaponPrefab("Weapon_Electricity", null, 0f, Go =>
		{
			Go.GetComponent<Weapon_Electricity>().Tf_Electricity = new Transform[2];
			for(int i = -5; i <= 5; i++)
			{
				Transform TmpTf = Child("Collider", Go.transform);
				TmpTf.localPosition = new Vector3(0f, i * 100f, 0f);
				TmpTf.gameObject.tag = "WeaponElectricity";
				AddCollider(TmpTf.gameObject, 50f);
			}
		});
	}

	// A weapon prefab: its script (found by name), its trigger with the tag (none when Tag is null,
	// radius 0: no collider) and the settings the prefab holds.
	static void WeaponPrefab(string Name, string Tag, float Radius, System.Action<GameObject> Settings = null)
	{
		Host.RegisterPrefab("4_Play/Weapons/" + Name, Go =>
		{
			if(Tag != null)
				Go.tag = Tag;
			if(Radius > 0f)
				AddCollider(Go, Radius);
			if(Settings != null)
				Settings(Go);
		});
	}

	// Stars (told apart by tag) and their patterns, the stars that fly to the gauge.
	static void PickupPrefabs()
	{
		for(int i = 0; i < 3; i++)
		{
			string Tag = Stars[i];
			Host.RegisterPrefab("Prefabs/Play/Stars/" + Tag, Go =>
			{
				Go.tag = Tag;
				Go.AddComponent<Star>();
				AddSprite(Go, 1, 0.5f);
				AddCollider(Go, 10f);
			});
			Host.RegisterPrefab("Prefabs/Play/UI/UIStar" + i, Go =>
			{
				Go.AddComponent<UIStar>().Speed = 500f;
				AddSprite(Go, 1, 0.5f);
			});
		}
		for(int i = 0; i < 3; i++)
		{
			int Count = 3 + i;
			Host.RegisterPrefab("Prefabs/Play/Stars/StarPattern" + i, Go =>
			{
				StarPattern TmpPattern = Go.GetComponent<StarPattern>();
				TmpPattern.Tf_Parent = Child("Parent", Go.transform);
				TmpPattern.Tf_Star = new Transform[Count];
				for(int k = 0; k < Count; k++)
				{
					TmpPattern.Tf_Star[k] = Child("Star" + k, TmpPattern.Tf_Parent);
					TmpPattern.Tf_Star[k].localPosition = new Vector3((k - Count * 0.5f) * 30f, 40f, 0f);
				}
			});
		}
	}

	// The starting items' prefabs: the Magic Book's span of play time, spin and speed-up, and the item
	// banners with their script.
	static void ItemPrefabs()
	{
		Host.RegisterPrefab("Prefabs/Play/UI/ItemBook", Go =>
		{
			ItemBook TmpBook = Go.GetComponent<ItemBook>();
			TmpBook.MinTime = 10;
			TmpBook.MaxTime = 15;
			TmpBook.RotSpeed = 180f;
			TmpBook.TimeScale = 1f;
		});
		for(int i = 0; i < 5; i++)
			Host.RegisterPrefab("Prefabs/Play/Effects/TextItemEffect" + i, Go => Go.AddComponent<ItemEffect>().FadeInOutTime = 0.3f);
	}

	// The round's UI prefabs: Ready-Go, the fever, the navigation arrow, the popups.
	static void UIPrefabs()
	{
		Host.RegisterPrefab("Prefabs/Play/UI/ReadyGo", Go =>
		{
			ReadyGo TmpReadyGo = Go.GetComponent<ReadyGo>();
			TmpReadyGo.RateOfStartingSize = 3f;
			TmpReadyGo.AnimSpeed = 4f;
		});
		Host.RegisterPrefab("Prefabs/Play/UI/Fever", Go =>
		{
			Fever TmpFever = Go.GetComponent<Fever>();
			TmpFever.RotSpeed = 180f;
			TmpFever.Tf_Collider = Child("Collider", Go.transform);
			TmpFever.Tf_Collider.gameObject.tag = "Fever";
			AddCollider(TmpFever.Tf_Collider.gameObject, 80f);
			TmpFever.PS_FeverBGEffect = new PackedSprite[2];
		});
		// The fever's cut-in of the character, and the combo tier notices.
		for(int i = 0; i < 3; i++)
		{
			Host.RegisterPrefab("Prefabs/Play/CutIn/CutIn_Fever_Character" + i, Go =>
			{
				CutInFever TmpCutIn = Go.AddComponent<CutInFever>();
				TmpCutIn.FadeTime = 0.3f;
				TmpCutIn.MovingTime = 0.5f;
			});
		}
		for(int i = 0; i < 10; i++)
		{
			int Index = i;
			Host.RegisterPrefab("Prefabs/Play/UI/ComboState" + i, Go =>
			{
				NoticeFever TmpNotice = Go.AddComponent<NoticeFever>();
				TmpNotice.Index = Index;
				TmpNotice.AnimSpeed = 4f;
				TmpNotice.LargeRate = 2f;
			});
		}
		Host.RegisterPrefab("Prefabs/Play/UI/Navigation", Go => AddSprite(Go.GetComponent<Navigation>().gameObject, 12, 0.5f));
		Host.RegisterPrefab("Prefabs/Play/UI/Alert", Go => Go.GetComponent<Alert>().LastTime = 1f);
		Host.RegisterPrefab("Prefabs/Play/Effects/IceCube", Go => AddSprite(Go, 1, 0.5f));
		Host.RegisterPrefab("Prefabs/Play/UI/Popup_SelectStartingItem", Go => Go.GetComponent<Popup_SelectStartingItem>().ItemInfos = ItemInfos(Go.GetComponent<Popup_SelectStartingItem>(), 3));
		Host.RegisterPrefab("Prefabs/Play/UI/Popup_SelectEndingItem", Go => Go.GetComponent<Popup_SelectEndingItem>().ItemInfos = ItemInfos(Go.GetComponent<Popup_SelectEndingItem>(), 2));
		Host.RegisterPrefab("Prefabs/Play/UI/Popup_BatonTouch", Go => Go.GetComponent<Popup_BatonTouch>().ItemInfos = ItemInfos(Go.GetComponent<Popup_BatonTouch>(), 3));
	}

	// An item popup's slots: each slot's button is wired to the popup's Click_BtnItem of its index;
	// the popup's blocker lies behind them.
	static ItemInfo[] ItemInfos(MonoBehaviour Popup, int Count)
	{
		Scenes.Block(Popup.transform);
		ItemInfo[] TmpInfos = new ItemInfo[Count];
		for(int i = 0; i < Count; i++)
		{
			TmpInfos[i] = Add<ItemInfo>("ItemInfo" + i, Popup.transform);
			TmpInfos[i].Btn_BG = Scenes.Button(Popup, "Click_BtnItem" + i, TmpInfos[i].transform, "Btn_BG");
		}
		return TmpInfos;
	}
}
