/*
 * Holds the player's whole save state in static fields and persists it to PlayerPrefs. Each
 * purchase, upgrade or record method changes the in-memory objects and then calls SaveGameData.
 * SaveGameData turns user, record, weapon, item and the three lists into one JSON Hashtable, runs
 * it through GetEncryptString and stores it under "GameData". LoadGameData rebuilds every object
 * from a JSON string, and a failure while reading ends in SetInitialData, which writes default
 * values and saves them. Selections and the player ID live in separate PlayerPrefs keys, and the
 * selection getters repair a value that no longer matches an owned entry.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Procurios.Public;

public class GameData : MonoBehaviour
{
	/// <summary>
	/// These objects are shared by all callers. LoadGameData replaces user, record, weapon and item
	/// with new instances, so a reference kept from before a load still points at the discarded
	/// object.
	/// </summary>
	public static User user = new User();
	public static Record record = new Record();
	public static Weapon weapon = new Weapon();
	public static Item item = new Item();
	/// <summary>
	/// The three lists are not replaced by LoadGameData; it clears them in place.
	/// </summary>
	public static List<Character> characters = new List<Character>();
	public static List<Vehicle> vehicles = new List<Vehicle>();
	public static List<Pet> pets = new List<Pet>();

	public static string PlayerID
	{
		get
		{
			// A missing key yields the default value, which marks that no ID has been stored yet.
			string ID = PlayerPrefs.GetString("PlayerID", "NoID");
			if(ID == "NoID")
			{
				// The generated guest ID is written back at once, so later reads return the same
				// value.
				ID = "Guest" + FrequentFunction.GetRandomValue(1,10000);
				PlayerPrefs.SetString("PlayerID", ID);
			}
			return ID;
		}
		set
		{
			PlayerPrefs.SetString("PlayerID", value);
		}
	}

	public static int SelectedCharacter
	{
		get
		{
			// The stored value is a character Type, not a list position. If no owned character has
			// that Type, the selection falls back to Type 0, and 0 is returned even when no
			// character of Type 0 exists either.
			if(GetIndexOfCharacter(PlayerPrefs.GetInt("SelectedCharacter", 0)) < 0)
				PlayerPrefs.SetInt("SelectedCharacter", 0);
			return PlayerPrefs.GetInt("SelectedCharacter", 0);
		}
		set
		{
			PlayerPrefs.SetInt("SelectedCharacter", value);
		}
	}

	public static int SelectedVehicle
	{
		get
		{
			// Same repair as SelectedCharacter, checked against the vehicles list.
			if(GetIndexOfVehicle(PlayerPrefs.GetInt("SelectedVehicle", 0)) < 0)
				PlayerPrefs.SetInt("SelectedVehicle", 0);
			return PlayerPrefs.GetInt("SelectedVehicle", 0);
		}
		set
		{
			PlayerPrefs.SetInt("SelectedVehicle", value);
		}
	}

	public static string SelectedPet0
	{
		get
		{
			// A slot holds a pet Code. A Code not found in pets, for example one removed
			// elsewhere, is reset to empty, which marks the slot as unused.
			if(GetIndexOfPet(PlayerPrefs.GetString("SelectedPet0", string.Empty)) < 0)
				PlayerPrefs.SetString("SelectedPet0", string.Empty);
			return PlayerPrefs.GetString("SelectedPet0", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("SelectedPet0", value);
		}
	}

	public static string SelectedPet1
	{
		get
		{
			// Same repair as SelectedPet0, for the second slot.
			if(GetIndexOfPet(PlayerPrefs.GetString("SelectedPet1", string.Empty)) < 0)
				PlayerPrefs.SetString("SelectedPet1", string.Empty);
			return PlayerPrefs.GetString("SelectedPet1", string.Empty);
		}
		set
		{
			PlayerPrefs.SetString("SelectedPet1", value);
		}
	}

	public static string RankResetTime
	{
		get
		{
			// Without a stored value the current time is returned but not saved, so each read
			// before the first set gives a different value.
			return PlayerPrefs.GetString("RankResetTime", DateTime.Now.ToString());
		}
		set
		{
			PlayerPrefs.SetString("RankResetTime", value);
		}
	}

	#region Purchase Data
	/// <summary>
	/// Cash defaults to 0; a non-zero Cash pays for the Gold out of the Cash balance.
	/// </summary>
	public static void PurchaseGold(int Gold, int Cash = 0)
	{
		user.Gold.Add(Gold);
		user.Cash.Add(-Cash);

		SaveGameData();
	}

	public static void PurchaseCash(int Cash)
	{
		user.Cash.Add(Cash);

		SaveGameData();
	}

	/// <summary>
	/// No upper bound is applied to Coin here, unlike in PurchaseCoin.
	/// </summary>
	public static void AddCoin(int coin, DateTime time)
	{
		user.Coin.Add(coin);
		user.LastChargingTime = time;
		SaveGameData();
	}

	public static void PurchaseCoin(int Coin, int Cash)
	{
		user.Coin.Add(Coin);

		// Coin is capped at 6 after adding, e.g. 5 + 3 = 8 is stored as 6; Cash is charged in full
		// either way.
		if(user.Coin.get() > 6)
			user.Coin.set(6);

		user.Cash.Add(-Cash);

		SaveGameData();
	}

	public static void ConsumeCoin(int coin)
	{
		// No lower bound is applied here; ConsumeMaxCoin is the variant that floors at 0.
		user.Coin.Add(-coin);

		SaveGameData();
	}

	public static void ConsumeMaxCoin(DateTime time)
	{
		// Removes one coin, floors the result at 0 and records the time in LastChargingTime.
		user.Coin.Add(-1);
		if(user.Coin.get() < 0)
			user.Coin.set(0);
		user.LastChargingTime = time;
		SaveGameData();
	}

	public static void PurchasePetSlot(int Cash)
	{
		user.Cash.Add(-Cash);
		user.PetSlot.Add(1);
		SaveGameData();
	}

	/// <summary>
	/// Index picks the item counter. Gold and Cash are deducted for any Index, including 6 and
	/// unknown values, which change no item.
	/// </summary>
	public static void PurchaseItem(int Index, int Count, int Gold, int Cash)
	{
		switch(Index)
		{
		case 0:
			item.Book.Add(Count);
			break;
		case 1:
			item.MovingSpeed.Add(Count);
			break;
		case 2:
			item.Small.Add(Count);
			break;
		case 3:
			item.FinalFlight.Add(Count);
			break;
		case 4:
			item.Baton.Add(Count);
			break;
		case 5:
			// RandomItem is overwritten with Count rather than increased.
			item.RandomItem = Count;
			break;
		case 6:
			break;
		case 7:
			item.WeaponChaser.Add(Count);
			break;
		case 8:
			item.UpgradedFever.Add(Count);
			break;
		}

		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);

		SaveGameData();
	}

	public static void PurchaseCharacter(int Type, int Count, int Gold, int Cash)
	{
		// Type must already be in characters; otherwise Index is -1 and the list indexer throws
		// before any currency is deducted.
		int Index = GetIndexOfCharacter(Type);
		characters[Index].Count.Add(Count);

		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);

		SaveGameData();
	}

	public static void UpgradeCharacter(int Index, int Gold, int Cash)
	{
		switch(Index)
		{
		case 0:
			user.RegenerationRate.Add(1);
			break;
		case 1:
			user.AvoidanceRate.Add(1);
			break;
		case 2:
			user.CriticalRate.Add(1);
			break;
		}

		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);
		
		SaveGameData();
	}

	public static void PurchaseVehicle(int Type, int Count, int Gold, int Cash)
	{
		// Same precondition as PurchaseCharacter, checked against vehicles.
		int Index = GetIndexOfVehicle(Type);
		vehicles[Index].Count.Add(Count);

		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);

		SaveGameData();
	}

	public static void PurchasePet(int Type, int Class, int Level, string Code, int Gold = 0, int Cash = 0)
	{
		// Codes are not checked for uniqueness here; GetIndexOfPet and RemovePet act on the first
		// match only.
		pets.Add(new Pet(Type, Class, Level, Code));
		
		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);
		
		SaveGameData();
	}

	public static void RemovePet(string Code)
	{
		// Only the first pet with a matching Code is removed.
		for(int i = 0; i < pets.Count; i++)
		{
			if(Code == pets[i].Code)
			{
				pets.RemoveAt(i);
				break;
			}
		}

		if(SelectedPet0 == Code)
			SelectedPet0 = string.Empty;
		if(SelectedPet1 == Code)
			SelectedPet1 = string.Empty;


		SaveGameData();
	}

	public static void UpgradeWeapon(int Index, int Gold, int Cash)
	{
		// A negative Index upgrades nothing, and indexes above 11 change no weapon, but Gold and
		// Cash are still deducted in both cases.
		if(Index >= 0)
		{
			switch(Index)
			{
			case 0:
				weapon.Bomb.Add(1);
				break;
			case 1:
				weapon.Tornado.Add(1);
				break;
			case 2:
				weapon.Laser.Add(1);
				break;
			case 3:
				weapon.PowerShot.Add(1);
				break;
			case 4:
				weapon.Suicide.Add(1);
				break;
			case 5:
				weapon.Shark.Add(1);
				break;
			case 6:
				weapon.Whirlpool.Add(1);
				break;
			case 7:
				weapon.Fire.Add(1);
				break;
			case 8:
				weapon.Freeze.Add(1);
				break;
			case 9:
				weapon.Timer.Add(1);
				break;
			case 10:
				weapon.Electricity.Add(1);
				break;
			case 11:
				weapon.Harpoon.Add(1);
				break;
			}
		}

		user.Gold.Add(-Gold);
		user.Cash.Add(-Cash);

		SaveGameData();
	}
	#endregion
	
	#region Set Data

	public static void SetRecords(Record TmpRecord)
	{
		// Values are copied into the existing record object, so references to record stay valid,
		// and the result is saved at once.
		record.BestRank = TmpRecord.BestRank;
		record.LastRank = TmpRecord.LastRank;
		record.BestDestroyScore.set(TmpRecord.BestDestroyScore.get());
		record.BestStarScore.set(TmpRecord.BestStarScore.get());
		record.BestLevelBonusScore.set(TmpRecord.BestLevelBonusScore.get());
		record.BestMaxCombo.set(TmpRecord.BestMaxCombo.get());
		
		record.TotalGames.set(TmpRecord.TotalGames.get());
		record.AverageScore.set(TmpRecord.AverageScore.get());
		
		SaveGameData();
	}

	#endregion set

	#region Mission

	public static void AddMission(Pet pet)
	{
		// The stored value must be an ArrayList or null; anything else makes this cast throw.
		ArrayList list = (ArrayList)JSONParser.getDictionary("DailyMission");

		if(list == null) list = new ArrayList();

		// Each entry stores the pet's Type under "Hard" and its Class under "Easy".
		Hashtable ht = new Hashtable();
		ht["Hard"] = pet.Type.get();
		ht["Easy"] = pet.Class.get();
		list.Add(ht);

		JSONParser.setDictionary("DailyMission", list);
	}



	public static double GetDaysSinceLastLogin()
	{
		// Both times are cut to midnight by formatting as yyyyMMdd and parsing back, so the result
		// counts calendar days. A last login at 23:50 and a call at 00:10 the next day give 1.
		DateTime TodayDate = DateTime.ParseExact(GetCurrentServerTime().ToString("yyyyMMdd"), "yyyyMMdd", null);
		DateTime LastLoginDate = DateTime.ParseExact(user.LastLoginTime.ToString("yyyyMMdd"), "yyyyMMdd", null);
		return (TodayDate - LastLoginDate).TotalDays;
	}

	public static void SetLastLoginDate()
	{
		// Only the date is stored, so GetDaysSinceLastLogin compares whole days.
		user.LastLoginTime = DateTime.ParseExact(GetCurrentServerTime().ToString("yyyyMMdd"), "yyyyMMdd", null);
		SaveGameData();
	}

	public static DailyMission[] GetDailyMission()
	{
		DailyMission[] missions;

		ArrayList list = (ArrayList)JSONParser.getDictionary("DailyMission");

		if(list != null && list.Count > 0)
		{
			// The array matches the stored list in length. Entries whose stored element is null
			// stay null, and missing keys read as 0 because Convert.ToInt32 maps null to 0.
			missions = new DailyMission[list.Count];

			for(int i = 0; i < list.Count; i++)
			{
				Hashtable ht = (Hashtable)list[i];

				if(ht != null)
				{
					missions[i] = new DailyMission();
					missions[i].Type = Convert.ToInt32(ht["Type"]);
					missions[i].CurrentValue = Convert.ToInt32(ht["CurrentValue"]);
					missions[i].TargetValue = Convert.ToInt32(ht["TargetValue"]);
				}
			}
		}
		else
		{
			// Without stored missions, three null slots are returned.
			missions = new DailyMission[3];
		}

		return missions;
	}

	/// <summary>
	/// Level 0 picks a random Type through FrequentFunction.GetRandomValue(0, 8); for other levels
	/// the mission keeps its default fields.
	/// </summary>
	private DailyMission GetNewMission(int Level)
	{
		DailyMission mission = new DailyMission();
		switch(Level)
		{
		case 0:
			mission.Type = FrequentFunction.GetRandomValue(0, 8);
			break;
		case 1:
			break;
		case 2:
			break;
		}

		return mission;
	}
	#endregion

	#region get data

	/// <summary>
	/// Linear search that returns the list position of the first character with this Type, or -1
	/// when none matches. Callers treat -1 as an unowned Type.
	/// </summary>
	public static int GetIndexOfCharacter(int Type)
	{
		int Index = -1;

		for(int i = 0; i < characters.Count; i++)
		{
			if(Type == characters[i].Type.get())
			{
				Index = i;
				break;
			}
		}

		return Index;
	}

	public static int GetIndexOfVehicle(int Type)
	{
		int Index = -1;
		
		for(int i = 0; i < vehicles.Count; i++)
		{
			if(Type == vehicles[i].Type.get())
			{
				Index = i;
				break;
			}
		}
		
		return Index;
	}

	/// <summary>
	/// Compares Codes by string equality and returns the first matching position, or -1.
	/// </summary>
	public static int GetIndexOfPet(string Code)
	{
		int Index = -1;
		
		for(int i = 0; i < pets.Count; i++)
		{
			if(Code == pets[i].Code)
			{
				Index = i;
				break;
			}
		}
		
		return Index;
	}

	public static DateTime GetCurrentServerTime()
	{
		// Both this method and GetCurrentTime read the local device clock.
		return DateTime.Now;
	}

	public static int GetLevelExp(int CurrentLevel)
	{
		// Level 1 needs 500, and each further level adds 2500, so level 3 needs 500 + 2 * 2500 =
		// 5500.
		return 500 + (CurrentLevel - 1) * 2500;
	}

	#endregion

	public static DateTime GetCurrentTime()
	{
		return DateTime.Now;
	}

	public static string GetSpecialCode(string Identifier, int Type, int Count)
	{
		StringBuilder sb = new StringBuilder();

		// Count is cut to two digits, and the time term is whole seconds since startup modulo 100.
		// For example, Identifier "P", Type 3 and Count 125 at Time.time 347.8 give "P" + "03" +
		// "25" + "47" = "P032547".
		Count = Count % 100;
		int Time = (int)UnityEngine.Time.time % 100;

		// Type is not reduced, so a Type of 100 or more adds digits. Two calls with equal
		// Identifier, Type and Count whose times differ by a multiple of 100 seconds produce the
		// same code.
		return sb.AppendFormat("{0}{1}{2}{3}", Identifier, Type.ToString("00"), Count.ToString("00"), Time.ToString("00")).ToString();
	}

	/// <summary>
	/// Maps pet types 0 to 19 onto ability types 0 to 4; any other PetType yields 0.
	/// </summary>
	public static int GetPetAbilityType(int PetType)
	{
		int AbilityType = 0;

		switch(PetType)
		{
		case 0:
			AbilityType = 2;
			break;
		case 1:
			AbilityType = 2;
			break;
		case 2:
			AbilityType = 2;
			break;
		case 3:
			AbilityType = 2;
			break;
		case 4:
			AbilityType = 4;
			break;
		case 5:
			AbilityType = 0;
			break;
		case 6:
			AbilityType = 1;
			break;
		case 7:
			AbilityType = 1;
			break;
		case 8:
			AbilityType = 3;
			break;
		case 9:
			AbilityType = 3;
			break;
		case 10:
			AbilityType = 3;
			break;
		case 11:
			AbilityType = 0;
			break;
		case 12:
			AbilityType = 4;
			break;
		case 13:
			AbilityType = 3;
			break;
		case 14:
			AbilityType = 0;
			break;
		case 15:
			AbilityType = 0;
			break;
		case 16:
			AbilityType = 4;
			break;
		case 17:
			AbilityType = 4;
			break;
		case 18:
			AbilityType = 1;
			break;
		case 19:
			AbilityType = 1;
			break;
		}

		return AbilityType;
	}

	/// <summary>
	/// The result is a class-based base value plus a per-level term. An unknown Class leaves the
	/// base at 0, and an unknown AbilityType returns 0.
	/// </summary>
	public static float GetPetAbilities(int AbilityType, int Class, int Level)
	{
		float Value1 = 0.0f;
		float Value2 = 0.0f;

		switch(AbilityType)
		{
		case 0:
			switch(Class)
			{
			case 0:
				Value1 = 0.01f;
				break;
			case 1:
				Value1 = 0.02f;
				break;
			case 2:
				Value1 = 0.03f;
				break;
			case 3:
				Value1 = 0.04f;
				break;
			}
			// For example, ability 0, class 2, level 4 gives 0.03 + 0.0025 * 4 = 0.04.
			Value2 = 0.0025f * Level;
			break;
		case 1:
			switch(Class)
			{
			case 0:
				Value1 = 0.04f;
				break;
			case 1:
				Value1 = 0.08f;
				break;
			case 2:
				Value1 = 0.12f;
				break;
			case 3:
				Value1 = 0.16f;
				break;
			}
			Value2 = 0.005f * Level;
			break;
		case 2:
			switch(Class)
			{
			case 0:
				Value1 = 0.04f;
				break;
			case 1:
				Value1 = 0.08f;
				break;
			case 2:
				Value1 = 0.12f;
				break;
			case 3:
				Value1 = 0.16f;
				break;
			}
			Value2 = 0.005f * Level;
			break;
		case 3:
			switch(Class)
			{
			case 0:
				Value1 = 1.0f;
				break;
			case 1:
				Value1 = 2.0f;
				break;
			case 2:
				Value1 = 3.0f;
				break;
			case 3:
				Value1 = 4.0f;
				break;
			}
			// Ability 3 works in whole units rather than fractions: class 0 at level 2 gives 1.0 +
			// 0.25 * 2 = 1.5.
			Value2 = 0.25f * Level;
			break;
		case 4:
			switch(Class)
			{
			case 0:
				Value1 = 0.01f;
				break;
			case 1:
				Value1 = 0.02f;
				break;
			case 2:
				Value1 = 0.03f;
				break;
			case 3:
				Value1 = 0.04f;
				break;
			}
			Value2 = 0.0025f * Level;
			break;
		}
		
		return Value1 + Value2;
	}

	/// <summary>
	/// Checks that a save exists and that it decodes and parses as a JSON object, without loading
	/// it. A decode result of "error" counts as no data.
	/// </summary>
	public static bool IsThereGameData()
	{
		bool Result = true;

		string Data = PlayerPrefs.GetString("GameData", string.Empty);
		
		if(string.IsNullOrEmpty(Data))
		{
			Result = false;
		}
		else
		{
			string DecryptData = Mng_Encryption.Instance.GetDecodeData(Data);
			
			if(string.Equals(DecryptData, "error"))
			{
				Result = false;
			}
			else
			{
				Hashtable Ht = Procurios.Public.JSON.JsonDecode(DecryptData) as Hashtable;
				
				if(Ht == null)
				{
					Result = false;
				}
			}
		}

		return Result;
	}

	public static void SaveGameData()
	{
		// Empty lists are left out of the saved object. LoadGameData checks each list key for
		// null, so a save with or without them loads.
		Hashtable Ht = new Hashtable();

		Hashtable User = new Hashtable();
		User["ID"] = user.ID;
		User["Level"] = user.Level.get();
		User["Exp"] = user.Exp.get();
		User["RegenerationRate"] = user.RegenerationRate.get();
		User["AvoidanceRate"] = user.AvoidanceRate.get();
		User["CriticalRate"] = user.CriticalRate.get();
		User["Gold"] = user.Gold.get();
		User["Cash"] = user.Cash.get();
		User["Money"] = user.Money.get();
		User["Coin"] = user.Coin.get();
		User["PetSlot"] = user.PetSlot.get();
		// Timestamps use the same yyyyMMddHHmmss pattern that LoadGameData parses.
		User["LastChargingTime"] = user.LastChargingTime.ToString("yyyyMMddHHmmss");
		User["LastLoginTime"] = user.LastLoginTime.ToString("yyyyMMddHHmmss");
		User["RenewRankCount"] = user.RenewRankCount;
		User["PurchasePetCount"] = user.PurchasePetCount;
		User["BonusCount"] = user.BonusCount.get();
		User["Continuity"] = user.Continuity.get();
		Ht["User"] = User;

		Hashtable Rec = new Hashtable();
		Rec["BestRank"] = record.BestRank;
		Rec["LastRank"] = record.LastRank;
		Rec["BestDestroyScore"] = record.BestDestroyScore.get();
		Rec["BestStarScore"] = record.BestStarScore.get();
		Rec["BestLevelBonusScore"] = record.BestLevelBonusScore.get();
		Rec["BestMaxCombo"] = record.BestMaxCombo.get();
		Rec["TotalGames"] = record.TotalGames.get();
		Rec["AverageScore"] = record.AverageScore.get();
		Ht["Record"] = Rec;

		Hashtable Wea = new Hashtable();
		Wea["Bomb"] = weapon.Bomb.get();
		Wea["Tornado"] = weapon.Tornado.get();
		Wea["Laser"] = weapon.Laser.get();
		Wea["PowerShot"] = weapon.PowerShot.get();
		Wea["Shark"] = weapon.Shark.get();
		Wea["Suicide"] = weapon.Suicide.get();
		Wea["Whirlpool"] = weapon.Whirlpool.get();
		Wea["Fire"] = weapon.Fire.get();
		Wea["Freeze"] = weapon.Freeze.get();
		Wea["Timer"] = weapon.Timer.get();
		Wea["Electricity"] = weapon.Electricity.get();
		Wea["Harpoon"] = weapon.Harpoon.get();
		Ht["Weapons"] = Wea;

		Hashtable item = new Hashtable();
		item["Book"] = GameData.item.Book.get();
		item["MovingSpeed"] = GameData.item.MovingSpeed.get();
		item["Small"] = GameData.item.Small.get();
		item["FinalFlight"] = GameData.item.FinalFlight.get();
		item["Baton"] = GameData.item.Baton.get();
		item["WeaponChaser"] = GameData.item.WeaponChaser.get();
		item["UpgradedFever"] = GameData.item.UpgradedFever.get();
		item["RandomItem"] = GameData.item.RandomItem;
		Ht["Items"] = item;

		if(characters.Count > 0)
		{
			ArrayList Chars = new ArrayList();

			for(int i = 0; i < characters.Count; i++)
			{
				Character character = characters[i];
				Hashtable Char = new Hashtable();
				Char["Type"] = character.Type.get();
				Char["Count"] = character.Count.get();
				Chars.Add(Char);
			}

			Ht["Characters"] = Chars;
		}

		if(vehicles.Count > 0)
		{
			ArrayList Vehis = new ArrayList();
			
			for(int i = 0; i < vehicles.Count; i++)
			{
				Vehicle vehicle = vehicles[i];
				Hashtable Vehi = new Hashtable();
				Vehi["Type"] = vehicle.Type.get();
				Vehi["Count"] = vehicle.Count.get();
				Vehis.Add(Vehi);
			}
			
			Ht["Vehicles"] = Vehis;
		}

		if(pets.Count > 0)
		{
			ArrayList Pts = new ArrayList();

			for(int i = 0; i < pets.Count; i++)
			{
				Pet pet = pets[i];
				Hashtable Pt = new Hashtable();
				Pt["Type"] = pet.Type.get();
				Pt["Class"] = pet.Class.get();
				Pt["Level"] = pet.Level.get();
				Pt["Code"] = pet.Code;
				Pts.Add(Pt);
			}

			Ht["Pets"] = Pts;
		}

		// The encoded text overwrites the previous save, and IsThereGameData later reads it back
		// through Mng_Encryption.GetDecodeData.
		string SaveData = Procurios.Public.JSON.JsonEncode(Ht);
		string EncodedData = GetEncryptString(SaveData);
		PlayerPrefs.SetString("GameData", EncodedData);
	}

	public static void LoadGameData(string JSON)
	{
		// Every object is reset before parsing, so a failed load cannot mix old values with new
		// ones.
		user = new User();
		record = new Record();
		weapon = new Weapon();
		item = new Item();
		characters.Clear();
		vehicles.Clear();
		pets.Clear();

		try
		{
			// The "error" check comes after decoding. That string is what the catch below passes
			// in, and it leads to the message box and SetInitialData.
			Hashtable Data = Procurios.Public.JSON.JsonDecode(JSON) as Hashtable;

			if(string.Equals(JSON, "error") || Data == null)
			{
				Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("ErrorDecode"));
				SetInitialData();
				return;
			}

			// User
			Hashtable User = Data["User"] as Hashtable;
			
			// A missing ID, or a missing section whose Hashtable is then null, throws and sends
			// the load into the catch. Missing numeric fields instead load as 0, because
			// Convert.ToInt32 maps null to 0.
			user.ID = User["ID"].ToString();
			user.Level.set(Convert.ToInt32(User["Level"]));
			user.Exp.set(Convert.ToInt32(User["Exp"]));
			user.RegenerationRate.set(Convert.ToInt32(User["RegenerationRate"]));
			user.AvoidanceRate.set(Convert.ToInt32(User["AvoidanceRate"]));
			user.CriticalRate.set(Convert.ToInt32(User["CriticalRate"]));
			user.Gold.set(Convert.ToInt32(User["Gold"]));
			user.Cash.set(Convert.ToInt32(User["Cash"]));
			user.Money.set(Convert.ToInt32(User["Money"]));
			user.Coin.set(Convert.ToInt32(User["Coin"]));
			user.PetSlot.set(Convert.ToInt32(User["PetSlot"]));

			// A missing or malformed timestamp falls back to the current time instead of failing
			// the whole load.
			try
			{
				user.LastChargingTime = DateTime.ParseExact(User["LastChargingTime"].ToString(), "yyyyMMddHHmmss", null);
			}
			catch
			{
				user.LastChargingTime = GetCurrentServerTime();
			}

			try
			{
				user.LastLoginTime = DateTime.ParseExact(User["LastLoginTime"].ToString(), "yyyyMMddHHmmss", null);
			}
			catch
			{
				user.LastLoginTime = GetCurrentServerTime();
			}

			user.RenewRankCount = Convert.ToInt32(User["RenewRankCount"]);
			user.PurchasePetCount = Convert.ToInt32(User["PurchasePetCount"]);
			user.BonusCount.set(Convert.ToInt32(User["BonusCount"]));
			user.Continuity.set(Convert.ToInt32(User["Continuity"]));

			// Record
			Hashtable Record = Data["Record"] as Hashtable;
			
			// Ranks are read as 32-bit unsigned values and widened into the ulong fields.
			record.BestRank = Convert.ToUInt32(Record["BestRank"]);
			record.LastRank = Convert.ToUInt32(Record["LastRank"]);
			record.BestDestroyScore.set(Convert.ToInt32(Record["BestDestroyScore"]));
			record.BestStarScore.set(Convert.ToInt32(Record["BestStarScore"]));
			record.BestLevelBonusScore.set(Convert.ToInt32(Record["BestLevelBonusScore"]));
			record.BestMaxCombo.set(Convert.ToInt32(Record["BestMaxCombo"]));
			record.TotalGames.set(Convert.ToInt32(Record["TotalGames"]));
			record.AverageScore.set(Convert.ToInt32(Record["AverageScore"]));

			// Weapon
			Hashtable Weapon = Data["Weapons"] as Hashtable;

			weapon.Bomb.set(Convert.ToInt32(Weapon["Bomb"]));
			weapon.Tornado.set(Convert.ToInt32(Weapon["Tornado"]));
			weapon.Laser.set(Convert.ToInt32(Weapon["Laser"]));
			weapon.PowerShot.set(Convert.ToInt32(Weapon["PowerShot"]));
			weapon.Shark.set(Convert.ToInt32(Weapon["Shark"]));
			weapon.Suicide.set(Convert.ToInt32(Weapon["Suicide"]));
			weapon.Whirlpool.set(Convert.ToInt32(Weapon["Whirlpool"]));
			weapon.Fire.set(Convert.ToInt32(Weapon["Fire"]));
			weapon.Freeze.set(Convert.ToInt32(Weapon["Freeze"]));
			weapon.Timer.set(Convert.ToInt32(Weapon["Timer"]));
			weapon.Electricity.set(Convert.ToInt32(Weapon["Electricity"]));
			weapon.Harpoon.set(Convert.ToInt32(Weapon["Harpoon"]));

			// Item
			Hashtable item = Data["Items"] as Hashtable;

			GameData.item.Book.set(Convert.ToInt32(item["Book"]));
			GameData.item.MovingSpeed.set(Convert.ToInt32(item["MovingSpeed"]));
			GameData.item.Small.set(Convert.ToInt32(item["Small"]));
			GameData.item.FinalFlight.set(Convert.ToInt32(item["FinalFlight"]));
			GameData.item.Baton.set(Convert.ToInt32(item["Baton"]));
			GameData.item.WeaponChaser.set(Convert.ToInt32(item["WeaponChaser"]));
			GameData.item.UpgradedFever.set(Convert.ToInt32(item["UpgradedFever"]));
			GameData.item.RandomItem = Convert.ToInt32(item["RandomItem"]);

			// Character
			if(Data["Characters"] != null)
			{
				ArrayList Chars = (ArrayList)Data["Characters"];

				if(Chars != null && Chars.Count > 0)
				{
					for(int i = 0; i < Chars.Count; i++)
					{
						Hashtable Char = (Hashtable)Chars[i];

						if(Char != null)
						{
							Character character = new Character();
							character.Type.set(Convert.ToInt32(Char["Type"]));
							character.Count.set(Convert.ToInt32(Char["Count"]));
							characters.Add(character);
						}
					}
				}
			}

			// Vehicle
			if(Data["Vehicles"] != null)
			{
				ArrayList Vehis = (ArrayList)Data["Vehicles"];
				
				if(Vehis != null && Vehis.Count > 0)
				{
					for(int i = 0; i < Vehis.Count; i++)
					{
						Hashtable Vehi = (Hashtable)Vehis[i];

						if(Vehi != null)
						{
							Vehicle vehicle = new Vehicle();
							vehicle.Type.set(Convert.ToInt32(Vehi["Type"]));
							vehicle.Count.set(Convert.ToInt32(Vehi["Count"]));
							vehicles.Add(vehicle);
						}
					}
				}
			}

			// Pet
			if(Data["Pets"] != null)
			{
				ArrayList Pts = (ArrayList)Data["Pets"];
				
				if(Pts != null && Pts.Count > 0)
				{
					for(int i = 0; i < Pts.Count; i++)
					{
						Hashtable Pt = (Hashtable)Pts[i];
						
						if(Pt != null)
						{
							Pet pet = new Pet();
							pet.Type.set(Convert.ToInt32(Pt["Type"]));
							pet.Class.set(Convert.ToInt32(Pt["Class"]));
							pet.Level.set(Convert.ToInt32(Pt["Level"]));
							pet.Code = Pt["Code"].ToString();
							pets.Add(pet);
						}
					}
				}
			}
		}
		catch
		{
			// A save that misses a field partway is taken as one that does not decode.
			LoadGameData("error");
		}
	}

	/// <summary>
	/// Wraps the JSON between two fixed fields and passes the three-entry array to
	/// Mng_Encryption.GetHash; the returned string is what gets stored.
	/// </summary>
	public static string GetEncryptString(string data)
	{
		DataPack pack = new DataPack();
		PostDataSet[] v_arrayPost = new PostDataSet[3];
		v_arrayPost[0] = new PostDataSet("firstkey", "wb");
		v_arrayPost[1] = new PostDataSet("data", data);
		v_arrayPost[2] = new PostDataSet("lastkey", "sb");
		return Mng_Encryption.Instance.GetHash(v_arrayPost);		
	}

	/// <summary>
	/// Expects the lists to be empty, as LoadGameData leaves them, because the default characters
	/// and vehicles are appended rather than replacing entries.
	/// </summary>
	public static void SetInitialData()
	{
		Debug.Log("Init Game Data");
		user.Level.set(1);
		user.Exp.set(0);
		user.Gold.set(1000);
		user.Cash.set(0);
		user.Money.set(0);
		// A new profile starts at 6 coins, the same cap that PurchaseCoin enforces.
		user.Coin.set(6);
		user.LastChargingTime = GetCurrentServerTime();
		// Last login is set to the start of yesterday, so GetDaysSinceLastLogin returns 1 on the
		// first day.
		user.LastLoginTime = DateTime.ParseExact(GetCurrentServerTime().AddDays(-1).ToString("yyyyMMdd"), "yyyyMMdd", null);
		
		characters.Add(new Character(0));
		characters.Add(new Character(1));
		characters.Add(new Character(2));
		
		vehicles.Add(new Vehicle(0));
		vehicles.Add(new Vehicle(1));
		vehicles.Add(new Vehicle(2));
		
		SaveGameData();
	}
}
