// The scene "2_MainMenu" as the scene file holds it, and the prefab setups of the menu's prefabs.
using UnityEngine;

public static class MainMenuScene
{
	/// <summary>
	/// Builds the menu scene in a fixed order. The Mng_MainUI root comes first, because
	/// BuildMainMenu and BuildMarket fill slots 0 and 1 of the two-element arrays it allocates. The
	/// menu must also exist before the popup buttons are placed under MngMainMenu.transform. Moving
	/// these calls around leaves an array or MngMainMenu unset when it is read.
	/// </summary>
	public static void Build()
	{
		Mng_MainUI TmpMainUI = BuildMainUI();
		TmpMainUI.MngMainMenu = BuildMainMenu(TmpMainUI);
		TmpMainUI.MngMarket = BuildMarket(TmpMainUI);
		// The daily gift is parented to the main UI's transform, while each popup built after it
		// is parented to Mng_Popup.
		TmpMainUI.popupDailyGift = BuildPopupDailyGift(TmpMainUI.transform);

		// A second root object, apart from Mng_MainUI; each BuildPopup call below parents its
		// popup to this transform and returns it for the matching field.
		Mng_Popup TmpMngPopup = new GameObject("Mng_Popup").AddComponent<Mng_Popup>();
		TmpMngPopup.popupWallet = BuildPopupWallet(TmpMngPopup.transform);
		TmpMngPopup.popupCharacters = BuildPopupCharacters(TmpMngPopup.transform);
		TmpMngPopup.popupVehicles = BuildPopupVehicles(TmpMngPopup.transform);
		TmpMngPopup.popupPets = BuildPopupPets(TmpMngPopup.transform);
		TmpMngPopup.popupPetInfo = BuildPopupPetInfo(TmpMngPopup.transform);
		TmpMngPopup.popupRecords = BuildPopupRecord(TmpMngPopup.transform);
		TmpMngPopup.popupSetting = BuildPopupSetting(TmpMngPopup.transform);
		// The main menu's buttons that open the popups (the wallet's pass its tab), and the free-coin
		// offer.
		Scenes.Buttons(TmpMngPopup, TmpMainUI.MngMainMenu.transform, "ShowPopupCharacters", "ShowPopupVehicles", "ShowPopupPets", "ShowPopupWallet",
			"ShowPopupRecords", "ShowPopupSetting");
		// Only the GameObject of Scenes.Button's result is kept as GO_CoinFree; its handler name
		// is given with Mng_Popup as the target, although the object sits under the main UI.
		TmpMainUI.GO_CoinFree = Scenes.Button(TmpMngPopup, "ShowPopupCoin", TmpMainUI.transform, "GO_CoinFree").gameObject;
		// The popups' blockers; the settings slide in beside the menu, whose button also closes them.
		foreach(PopupParent TmpPopup in new[] { TmpMainUI.popupDailyGift, TmpMngPopup.popupWallet, TmpMngPopup.popupCharacters, TmpMngPopup.popupVehicles,
			TmpMngPopup.popupPets, TmpMngPopup.popupPetInfo, TmpMngPopup.popupRecords })
			Scenes.Block(TmpPopup.transform);
	}

	/// <summary>
	/// Each registration pairs a resource path with a callback on the prefab's GameObject. These
	/// callbacks read the popup scripts with GetComponent rather than adding them, so the prefab
	/// must already carry Cartoon, Popup_GetBonus or Popup_HatchEgg; otherwise the first field
	/// write throws.
	/// </summary>
	public static void RegisterPrefabs()
	{
		Host.RegisterPrefab("2_MainMenu/Cartoon", go =>
		{
			// Ten empty slots; nothing in this callback fills them.
			go.GetComponent<Cartoon>().GO_Toon = new GameObject[10];
			Scenes.Block(go.transform);
			Scenes.Buttons(go.GetComponent<Cartoon>(), null, "Click_Btn");
		});
		Host.RegisterPrefab("Prefabs/Etc/Popups/Popup_GetBonus", go =>
		{
			Popup_GetBonus TmpPopup = go.GetComponent<Popup_GetBonus>();
			TmpPopup.PS_Items = Child<PackedSprite>(go.transform, "PS_Items");
			// The items sprite is stored first and then given eleven empty animation slots; Anims
			// changes the same object, so the stored reference sees them.
			Anims(TmpPopup.PS_Items, 11);
			Scenes.Block(go.transform);
			Scenes.Buttons(TmpPopup, null, "Click_BtnClose");
		});
		Host.RegisterPrefab("Prefabs/Etc/Popups/Popup_HatchEgg", go =>
		{
			Popup_HatchEgg TmpPopup = go.GetComponent<Popup_HatchEgg>();
			// Two egg sprites, PS_Egg0 and PS_Egg1, each with four animation slots; the loop bound
			// follows the array length.
			TmpPopup.PS_Eggs = new PackedSprite[2];
			for(int i = 0; i < TmpPopup.PS_Eggs.Length; i++)
				TmpPopup.PS_Eggs[i] = Anims(Child<PackedSprite>(go.transform, "PS_Egg" + i), 4);
			TmpPopup.PS_Class = Anims(Child<PackedSprite>(go.transform, "PS_Class"), 4);
			TmpPopup.Btn_Ok = Scenes.Button(TmpPopup, "ClosePopup", null, "Btn_Ok");
			Scenes.Block(go.transform);
			TmpPopup.Angle = 20f;
			TmpPopup.timeblingFade = 0.5f;
			TmpPopup.timepetFdade = 0.5f;
		});
	}

	/// <summary>
	/// The menu's frame: coins and their timer, the free-coin offer; the start buttons sit on the main
	/// menu and in the market.
	/// </summary>
	static Mng_MainUI BuildMainUI()
	{
		// The frame's root object. Its four two-slot arrays are sized here because the menu writes
		// index 0 and the market writes index 1.
		Mng_MainUI TmpMainUI = new GameObject("Mng_MainUI").AddComponent<Mng_MainUI>();
		TmpMainUI.Lbl_Gold = new SpriteText[2];
		TmpMainUI.Lbl_Cash = new SpriteText[2];
		TmpMainUI.Btn_GameStart = new UIButton[2];
		TmpMainUI.PS_GameStart = new PackedSprite[2];
		TmpMainUI.PS_Coin = new PackedSprite[6];
		// Six coin sprites, PS_Coin0 to PS_Coin5, hang directly under the root, each with two
		// animation slots.
		for(int i = 0; i < TmpMainUI.PS_Coin.Length; i++)
			TmpMainUI.PS_Coin[i] = Anims(Child<PackedSprite>(TmpMainUI.transform, "PS_Coin" + i), 2);
		TmpMainUI.Lbl_Time = Child<SpriteText>(TmpMainUI.transform, "Lbl_Time");
		// Resources.Load returns null when no CoinEffect is found at the path, and reading
		// .gameObject on that null throws, which stops the build here.
		TmpMainUI.Pf_CoinEffect = ((CoinEffect)Resources.Load("2_MainMenu/CoinEffect", typeof(CoinEffect))).gameObject;
		return TmpMainUI;
	}

	static Mng_MainMenu BuildMainMenu(Mng_MainUI MainUI)
	{
		// The menu is a new child of MainUI's transform. Its labels and buttons hang under the
		// menu, but their references are stored in MainUI's arrays at index 0.
		Mng_MainMenu TmpMainMenu = Child<Mng_MainMenu>(MainUI.transform, "Mng_MainMenu");
		MainUI.Lbl_Gold[0] = Child<SpriteText>(TmpMainMenu.transform, "Lbl_Gold");
		MainUI.Lbl_Cash[0] = Child<SpriteText>(TmpMainMenu.transform, "Lbl_Cash");
		MainUI.Btn_GameStart[0] = Scenes.Button(MainUI, "GameStart", TmpMainMenu.transform, "Btn_GameStart");
		MainUI.PS_GameStart[0] = Anims(Child<PackedSprite>(TmpMainMenu.transform, "PS_GameStart"), 2);
		MainUI.Lbl_PricePetSlot = Child<SpriteText>(TmpMainMenu.transform, "Lbl_PricePetSlot");
		// Only the GameObject of the purchase button is kept on the menu, while its handler is
		// given with MainUI as the target.
		TmpMainMenu.Btn_PurchasePetSlot = Scenes.Button(MainUI, "Click_BtnPurchasePetSlot", TmpMainMenu.transform, "Btn_PurchasePetSlot").gameObject;
		Scenes.Buttons(MainUI, TmpMainMenu.transform, "ShowMarket");
		Scenes.Buttons(TmpMainMenu, null, "Click_BtnQnA", "Click_BtnOtherGames", "Click_BtnQuitGame");
		// The character and vehicle icons get three animation slots each.
		TmpMainMenu.PS_CharactersIcon = Anims(Child<PackedSprite>(TmpMainMenu.transform, "PS_CharactersIcon"), 3);
		TmpMainMenu.PS_VehiclesIcon = Anims(Child<PackedSprite>(TmpMainMenu.transform, "PS_VehiclesIcon"), 3);
		BuildRank(TmpMainMenu.transform);
		return TmpMainMenu;
	}

	static Mng_Market BuildMarket(Mng_MainUI MainUI)
	{
		// Mirrors BuildMainMenu with index 1 of the same MainUI arrays. Both builders create a
		// "Lbl_Gold" and a "Lbl_Cash", which are told apart only by their parent.
		Mng_Market TmpMarket = Child<Mng_Market>(MainUI.transform, "Mng_Market");
		MainUI.Lbl_Gold[1] = Child<SpriteText>(TmpMarket.transform, "Lbl_Gold");
		MainUI.Lbl_Cash[1] = Child<SpriteText>(TmpMarket.transform, "Lbl_Cash");
		MainUI.Lbl_CoinInMarket = Child<SpriteText>(TmpMarket.transform, "Lbl_CoinInMarket");
		MainUI.Btn_GameStart[1] = Scenes.Button(MainUI, "GameStart", TmpMarket.transform, "Btn_GameStart");
		Scenes.Buttons(MainUI, TmpMarket.transform, "Click_BtnShowMainMenu");
		// These radio buttons give Mng_Market as the target of ShowMarket, while the menu's
		// ShowMarket button targets Mng_MainUI.
		TmpMarket.RBtn_Market = Scenes.Button<UIRadioBtn>(TmpMarket, "ShowMarket", null, "RBtn_Market");
		TmpMarket.RBtn_Laboratory = Scenes.Button<UIRadioBtn>(TmpMarket, "ShowLaboratory", null, "RBtn_Laboratory");
		TmpMarket.Btn_Purchase = Scenes.Button(TmpMarket, "Click_BtnPurchase", null, "Btn_Purchase");
		MainUI.PS_GameStart[1] = Anims(Child<PackedSprite>(TmpMarket.transform, "PS_GameStart"), 2);

		// Two empty containers sit at the market's local origin, since SetParent with false keeps
		// local values. Items and abilities go under GO_Market; weapons and Tf_New go under
		// GO_Laboratory.
		TmpMarket.GO_Market = new GameObject("GO_Market");
		TmpMarket.GO_Market.transform.SetParent(TmpMarket.transform, false);
		TmpMarket.GO_Laboratory = new GameObject("GO_Laboratory");
		TmpMarket.GO_Laboratory.transform.SetParent(TmpMarket.transform, false);
		Transform TmpTfMarket = TmpMarket.GO_Market.transform;
		Transform TmpTfLaboratory = TmpMarket.GO_Laboratory.transform;

		// Items 0-8 (7 and 8 the permanent ones), the item counts, the two permanent items' icons.
		TmpMarket.Tf_BtnItems = new Transform[9];
		// Each button's name and handler share its index: i = 3 gives Btn_Item3 wired to
		// Click_BtnItem3.
		for(int i = 0; i < TmpMarket.Tf_BtnItems.Length; i++)
			TmpMarket.Tf_BtnItems[i] = Scenes.Button(TmpMarket, "Click_BtnItem" + i, TmpTfMarket, "Btn_Item" + i).transform;
		// Runs over the length that Mng_Market already gives Lbl_ItemCount and reads
		// Tf_BtnItems[i], so that length must stay at most 9 or the index throws.
		for(int i = 0; i < TmpMarket.Lbl_ItemCount.Length; i++)
			TmpMarket.Lbl_ItemCount[i] = Child<SpriteText>(TmpMarket.Tf_BtnItems[i], "Lbl_ItemCount");
		TmpMarket.PS_ItemLockedIcon = new PackedSprite[2];
		TmpMarket.PS_ItemUpgradedIcon = new PackedSprite[2];
		// Adding 7 maps slot 0 to item 7 and slot 1 to item 8. Each of those item transforms gets
		// a locked icon and an upgraded icon.
		for(int i = 0; i < 2; i++)
		{
			TmpMarket.PS_ItemLockedIcon[i] = Child<PackedSprite>(TmpMarket.Tf_BtnItems[7 + i], "PS_ItemLockedIcon");
			TmpMarket.PS_ItemUpgradedIcon[i] = Child<PackedSprite>(TmpMarket.Tf_BtnItems[7 + i], "PS_ItemUpgradedIcon");
		}
		// Tf_BtnAbilities and Lbl_LevelOfAbility are indexed together, so the label array must be
		// at least as long as the button array.
		for(int i = 0; i < TmpMarket.Tf_BtnAbilities.Length; i++)
		{
			TmpMarket.Tf_BtnAbilities[i] = Scenes.Button(TmpMarket, "Click_BtnAbility" + i, TmpTfMarket, "Btn_Ability" + i).transform;
			TmpMarket.Lbl_LevelOfAbility[i] = Child<SpriteText>(TmpMarket.Tf_BtnAbilities[i], "Lbl_LevelOfAbility");
		}
		TmpMarket.Lbl_RandomItem = Child<SpriteText>(TmpTfMarket, "Lbl_RandomItem");

		for(int i = 0; i < TmpMarket.Tf_BtnWeapons.Length; i++)
		{
			// The three per-weapon arrays are indexed by the same i, so each must be at least as
			// long as Tf_BtnWeapons.
			TmpMarket.Tf_BtnWeapons[i] = Scenes.Button(TmpMarket, "Click_BtnWeapon" + i, TmpTfLaboratory, "Btn_Weapon" + i).transform;
			TmpMarket.Prg_LevelOfWeapon[i] = Child<UIProgressBar>(TmpMarket.Tf_BtnWeapons[i], "Prg_LevelOfWeapon");
			TmpMarket.PS_WeaponLockedIcon[i] = Child<PackedSprite>(TmpMarket.Tf_BtnWeapons[i], "PS_WeaponLockedIcon");
			TmpMarket.PS_WeaponLockedBG[i] = Child<PackedSprite>(TmpMarket.Tf_BtnWeapons[i], "PS_WeaponLockedBG");
		}
		TmpMarket.Tf_New = Child<Transform>(TmpTfLaboratory, "Tf_New");

		TmpMarket.PS_Price = Anims(Child<PackedSprite>(TmpMarket.transform, "PS_Price"), 2);
		// As with the coin effect, a missing SelectedBling resource makes .gameObject throw.
		TmpMarket.Pf_SelectedBling = ((Pt_SelectBling)Resources.Load("2_MainMenu/SelectedBling", typeof(Pt_SelectBling))).gameObject;
		return TmpMarket;
	}

	static PopupParent BuildPopupDailyGift(Transform Parent)
	{
		// Seven groups, Gift0 to Gift6, are created as plain Transform children, each holding its
		// own Lbl_Price. The popup keeps only the labels.
		Popup_DailyGift TmpPopup = Child<Popup_DailyGift>(Parent, "Popup_DailyGift");
		TmpPopup.Lbl_Price = new SpriteText[7];
		for(int i = 0; i < TmpPopup.Lbl_Price.Length; i++)
			TmpPopup.Lbl_Price[i] = Child<SpriteText>(Child<Transform>(TmpPopup.transform, "Gift" + i), "Lbl_Price");
		Scenes.Buttons(TmpPopup, null, "Die");
		return TmpPopup;
	}

	static PopupParent BuildPopupWallet(Transform Parent)
	{
		Popup_Wallet TmpPopup = Child<Popup_Wallet>(Parent, "Popup_Wallet");
		TmpPopup.PS_Icon = new PackedSprite[6];
		TmpPopup.PS_PriceIcon = new PackedSprite[6];
		TmpPopup.Lbl_ItemQuantity = new SpriteText[6];
		TmpPopup.Lbl_ItemPrice = new SpriteText[6];
		for(int i = 0; i < 6; i++)
		{
			// Each of the six slots is rooted at the result of Scenes.Button for Btn{i} with
			// handler Click_Btn{i}. Its icon, price icon and two labels are built under that
			// transform.
			Transform TmpSlot = Scenes.Button(TmpPopup, "Click_Btn" + i, null, "Btn" + i).transform;
			TmpPopup.PS_Icon[i] = Anims(Child<PackedSprite>(TmpSlot, "PS_Icon"), 3);
			TmpPopup.PS_PriceIcon[i] = Child<PackedSprite>(TmpSlot, "PS_PriceIcon");
			TmpPopup.Lbl_ItemQuantity[i] = Child<SpriteText>(TmpSlot, "Lbl_ItemQuantity");
			TmpPopup.Lbl_ItemPrice[i] = Child<SpriteText>(TmpSlot, "Lbl_ItemPrice");
		}
		Scenes.Buttons(TmpPopup, null, "ClosePopup");
		return TmpPopup;
	}

	static PopupParent BuildPopupCharacters(Transform Parent)
	{
		Popup_Characters TmpPopup = Child<Popup_Characters>(Parent, "Popup_Characters");
		TmpPopup.CharacterInfos = new Popup_CharactersInfo[3];
		for(int i = 0; i < TmpPopup.CharacterInfos.Length; i++)
		{
			TmpPopup.CharacterInfos[i] = Child<Popup_CharactersInfo>(TmpPopup.transform, "CharacterInfo" + i);
			// (i - 1) * 200 spreads the three infos to x = -200, 0 and 200. The position is set
			// after parenting, so it is relative to the popup.
			TmpPopup.CharacterInfos[i].transform.localPosition = new Vector3((i - 1) * 200f, 0, 0);
			// The info's own fields are passed as out arguments, so PricePanel writes GO_Price and
			// Lbl_Price directly onto the component.
			PricePanel(TmpPopup.CharacterInfos[i].transform, out TmpPopup.CharacterInfos[i].GO_Price, out TmpPopup.CharacterInfos[i].Lbl_Price);
			Scenes.Button(TmpPopup, "Click_BtnSelect" + i, TmpPopup.CharacterInfos[i].transform, "Btn_Select");
		}
		Scenes.Buttons(TmpPopup, null, "Click_BtnClose");
		return TmpPopup;
	}

	static PopupParent BuildPopupVehicles(Transform Parent)
	{
		Popup_Vehicles TmpPopup = Child<Popup_Vehicles>(Parent, "Popup_Vehicles");
		TmpPopup.VehicleInfos = new Popup_VehiclesInfo[3];
		for(int i = 0; i < TmpPopup.VehicleInfos.Length; i++)
		{
			TmpPopup.VehicleInfos[i] = Child<Popup_VehiclesInfo>(TmpPopup.transform, "VehicleInfo" + i);
			// Same layout as the characters: x = -200, 0 and 200 for the three infos.
			TmpPopup.VehicleInfos[i].transform.localPosition = new Vector3((i - 1) * 200f, 0, 0);
			PricePanel(TmpPopup.VehicleInfos[i].transform, out TmpPopup.VehicleInfos[i].GO_Price, out TmpPopup.VehicleInfos[i].Lbl_Price);
			Scenes.Button(TmpPopup, "Click_BtnSelect" + i, TmpPopup.VehicleInfos[i].transform, "Btn_Select");
		}
		Scenes.Buttons(TmpPopup, null, "Click_BtnClose");
		return TmpPopup;
	}

	/// <summary>
	/// A character's or vehicle's price label sits on the price panel that an owned one hides.
	/// </summary>
	static void PricePanel(Transform Info, out GameObject GO_Price, out SpriteText Lbl_Price)
	{
		// Child<Transform> is used only to get a plain object. The label is parented to it, so
		// deactivating GO_Price also hides the label.
		GO_Price = Child<Transform>(Info, "GO_Price").gameObject;
		Lbl_Price = Child<SpriteText>(GO_Price.transform, "Lbl_Price");
	}

	static PopupParent BuildPopupPets(Transform Parent)
	{
		Popup_Pets TmpPopup = Child<Popup_Pets>(Parent, "Popup_Pets");
		TmpPopup.petSlots = new PetSlot[6];
		for(int i = 0; i < TmpPopup.petSlots.Length; i++)
		{
			PetSlot TmpSlot = Child<PetSlot>(TmpPopup.transform, "PetSlot" + i);
			// Three columns in two rows: i % 3 picks the column and i / 3 the row. So i = 4 lands
			// at x = (1 - 1) * 150 = 0, y = 1 * -150 = -150, and i = 0 at (-150, 0).
			TmpSlot.transform.localPosition = new Vector3((i % 3 - 1) * 150f, i / 3 * -150f, 0);
			// Twenty animation slots for the pet sprite and four for its class.
			TmpSlot.PS_Pet = Anims(Child<PackedSprite>(TmpSlot.transform, "PS_Pet"), 20);
			TmpSlot.PS_Class = Anims(Child<PackedSprite>(TmpSlot.transform, "PS_Class"), 4);
			TmpPopup.petSlots[i] = TmpSlot;
		}
		TmpPopup.Btn_ArrowLeft = Scenes.Button(TmpPopup, "Click_BtnArrowLeft", null, "Btn_ArrowLeft");
		TmpPopup.Btn_ArrowRight = Scenes.Button(TmpPopup, "Click_BtnArrowRight", null, "Btn_ArrowRight");
		Scenes.Buttons(TmpPopup, null, "Click_BtnPurchaseEgg0", "Click_BtnPurchaseEgg1", "Die");
		TmpPopup.Pf_PopupPetInfo = (Popup_PetInfo)Resources.Load("Prefabs/Etc/Popups/Popup_PetInfo", typeof(Popup_PetInfo));
		return TmpPopup;
	}

	static PopupParent BuildPopupPetInfo(Transform Parent)
	{
		Popup_PetInfo TmpPopup = Child<Popup_PetInfo>(Parent, "Popup_PetInfo");
		TmpPopup.PS_Class = Anims(Child<PackedSprite>(TmpPopup.transform, "PS_Class"), 4);
		// A pet not chosen gets the buttons of the two slots (the second shows with the second slot),
		// a chosen one the release.
		TmpPopup.Popup_Unequiped = Child<Transform>(TmpPopup.transform, "Popup_Unequiped").gameObject;
		TmpPopup.Popup_Equiped = Child<Transform>(TmpPopup.transform, "Popup_Equiped").gameObject;
		Scenes.Buttons(TmpPopup, TmpPopup.Popup_Unequiped.transform, "Click_BtnSlot1");
		TmpPopup.Btn_PetSlot1 = Scenes.Button(TmpPopup, "Click_BtnSlot2", TmpPopup.Popup_Unequiped.transform, "Btn_PetSlot1");
		Scenes.Buttons(TmpPopup, TmpPopup.Popup_Equiped.transform, "Click_BtnRelease");
		Scenes.Buttons(TmpPopup, null, "Click_BtnRemove", "ClosePopup");
		return TmpPopup;
	}

	static PopupParent BuildPopupRecord(Transform Parent)
	{
		Popup_Record TmpPopup = Child<Popup_Record>(Parent, "Popup_Record");
		TmpPopup.AnimTime = 0.5f;
		TmpPopup.Btn_ScreenShot = Scenes.Button(TmpPopup, "Click_BtnScreenShot", null, "Btn_ScreenShot");
		Scenes.Buttons(TmpPopup, null, "ClosePopup");
		return TmpPopup;
	}

	static PopupParent BuildPopupSetting(Transform Parent)
	{
		Popup_Setting TmpPopup = Child<Popup_Setting>(Parent, "Popup_Setting");
		// Three toggle buttons, each typed as UIStateToggleBtn and bound to its own on/off
		// handler.
		TmpPopup.TBtn_BGM = Scenes.Button<UIStateToggleBtn>(TmpPopup, "Click_BtnBGMOnOff", null, "TBtn_BGM");
		TmpPopup.TBtn_Effect = Scenes.Button<UIStateToggleBtn>(TmpPopup, "Click_BtnEffectOnOff", null, "TBtn_Effect");
		TmpPopup.TBtn_Controller = Scenes.Button<UIStateToggleBtn>(TmpPopup, "Click_BtnControllerOnOff", null, "TBtn_Controller");
		Scenes.Buttons(TmpPopup, null, "Click_OnTutorial", "ClosePopup");
		return TmpPopup;
	}

	/// <summary>
	/// The ranking list on the main menu (its rows are the prefabs "2_MainMenu/LIC" and RankInfo).
	/// </summary>
	static Mng_Rank BuildRank(Transform Parent)
	{
		return Child<Mng_Rank>(Parent, "Mng_Rank");
	}

	/// <summary>
	/// Each call makes a new GameObject, so two calls with the same name give two siblings of that
	/// name. SetParent with false keeps it at the parent's local origin, and a null parent leaves
	/// it at the scene root.
	/// </summary>
	static T Child<T>(Transform Parent, string Name) where T : Component
	{
		GameObject TmpGo = new GameObject(Name);
		TmpGo.transform.SetParent(Parent, false);
		// A GameObject already has its Transform and cannot take a second one, so the existing
		// Transform is returned, cast through Component.
		if(typeof(T) == typeof(Transform))
			return (T)(Component)TmpGo.transform;
		return TmpGo.AddComponent<T>();
	}

	static PackedSprite Anims(PackedSprite Sprite, int Count)
	{
		// Replaces any existing animations with Count new, empty UVAnimation entries. The same
		// sprite is returned so the call can wrap a Child call inline.
		Sprite.animations = new UVAnimation[Count];
		for(int i = 0; i < Count; i++)
			Sprite.animations[i] = new UVAnimation();
		return Sprite;
	}
}
