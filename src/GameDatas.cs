/*
 * Plain data holders for the player profile, best records, owned characters and vehicles, and
 * pets, which GameData creates, changes and serializes field by field. Most numbers sit in SInt
 * fields that are read and written through get, set and Add, while ranks, timestamps, the
 * rank-renewal and pet-purchase counts, and codes are plain fields.
 */
using UnityEngine;
using System;

#region User
public class User
{
	public string ID;
	public DateTime LastChargingTime;
	public DateTime LastLoginTime;
	public int RenewRankCount;
	public int PurchasePetCount;
	
	/// <summary>
	/// Each SInt field is created together with its object, so callers can call set or Add on it
	/// without a null check.
	/// </summary>
	public SInt Level = new SInt();
	public SInt Exp = new SInt();
	public SInt RegenerationRate = new SInt();
	public SInt AvoidanceRate = new SInt();
	public SInt CriticalRate = new SInt();
	public SInt Gold = new SInt();
	public SInt Cash = new SInt();
	public SInt Coin = new SInt();
	public SInt Money = new SInt();
	public SInt PetSlot = new SInt();
	public SInt BonusCount = new SInt();
	public SInt Continuity = new SInt();

	/// <summary>
	/// Only some counters get start values here. Gold starts at 0, and SetInitialData gives a new
	/// profile its 1000.
	/// </summary>
	public User()
	{
		ID = string.Empty;
		Level.set(1);
		Exp.set(0);
		Gold.set(0);
		Cash.set(0);
		Coin.set(0);
		PetSlot.set(0);
		RenewRankCount = 0;
		PurchasePetCount = 0;
		BonusCount.set(0);
		Continuity.set(0);
	}
}
#endregion


#region Record

public class Record
{
	public ulong BestRank;
	public ulong LastRank;
	public SInt BestDestroyScore = new SInt();
	public SInt BestStarScore = new SInt();
	public SInt BestLevelBonusScore = new SInt();
	public SInt BestMaxCombo = new SInt();
	public SInt TotalGames = new SInt();
	public SInt AverageScore = new SInt();

	public Record()
	{

	}

	/// <summary>
	/// Sums the destroy, star and level-bonus scores; BestMaxCombo is not part of the total.
	/// </summary>
	public int GetBestTotalScore()
	{
		return BestDestroyScore.get() + BestStarScore.get() + BestLevelBonusScore.get();
	}
}
#endregion

#region Character

public class Character
{
	public SInt Type = new SInt();
	public SInt Count = new SInt();

	/// <summary>
	/// LoadGameData uses this constructor and then sets Type and Count from the save.
	/// </summary>
	public Character()
	{
		Type.set(0);
		Count.set(0);
	}

	/// <summary>
	/// SetInitialData uses this constructor for the starting Types 0, 1 and 2, each with a Count of
	/// 0.
	/// </summary>
	public Character(int TmpType)
	{
		Type.set(TmpType);
		Count.set(0);
	}
}
#endregion

#region Vehicle

public class Vehicle
{
	public SInt Type = new SInt();
	public SInt Count = new SInt();
	
	public Vehicle()
	{
		Type.set(0);
		Count.set(0);
	}
	
	public Vehicle(int TmpType)
	{
		Type.set(TmpType);
		Count.set(0);
	}
}
#endregion

#region Pet

public class Pet
{
	public string Code;
	public SInt Type = new SInt();
	public SInt Class = new SInt();
	public SInt Level = new SInt();
	
	/// <summary>
	/// Leaves Code null; LoadGameData assigns it right after construction.
	/// </summary>
	public Pet()
	{
		Type.set(0);
		Class.set(0);
		Level.set(0);
	}
	
	public Pet(int TmpType, int TmpClass, int TmpLevel, string code)
	{
		Type.set(TmpType);
		Class.set(TmpClass);
		Level.set(TmpLevel);
		Code = code;
	}
}
#endregion
