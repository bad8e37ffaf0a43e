using UnityEngine;

/// <summary>
/// Values are const, so each use compiles the number in and every user must be rebuilt after a
/// change.
/// </summary>
public static class CV 
{
	/*
	 * Global rule
	 * Player's amount of attack = UpgradeFactor * (WeaponDamage + Ability)
	 */
	
	public const int MaxCountOfCoins = 6;								// The maximum number of coins
	public const int MaxIndexOfStage = 8;
	
	/*
	 * Constant Variables
	 */	
	public const int  MaxMissionCount = 24;								// The maximum number of guerrilla and daily mission
	
	
	public const int MaxLevelOfPet = 30;								// The maximum value of pet's level
	public const int MaxLevelOfUpgrade = 10;							// The maximum value of upgrade level
	public const int MaxPointOfPetAbility = 100;						// The maximum value of pet ability point
	public const int TotalCountOfPets = 151;

	
	/*
	 * Etc Variables
	 */	
	public const float ToonOutLine = 3f;								//  UV move amount of toon outline material
	/// <summary>
	/// ConstVariables.ChargingTimeOfCoin is a separate constant with a different value, and
	/// changing one leaves the other as it is.
	/// </summary>
	public const int ChargingMinuteOfCoin = 10;							// Charging Minute of coin
	public const float DefaultDamage = 30f;								// Default damage
	public const float DefaultAttackSpeed = 3f;							// Default speed
	public const float DefaultCriticalRate = 0.01f;						// Default critical rate
	/// <summary>
	/// At ability level 10 with a linear increase, damage is 30 + 10 × 3 = 60.
	/// </summary>
	public const float IncreasingAmountOfDefaultDamage = 3f;			// Increasing amount of default damage per level of player's ability
	/// <summary>
	/// This is negative, so the speed value falls per level: at level 10 it is 3 − 0.11 = 2.89.
	/// </summary>
	public const float IncreasingAmountOfDefaultAttackSpeed = -0.011f;	// Increasing amount of default attack speed per level of player's ability
	/// <summary>
	/// At level 10 the critical rate is 0.01 + 0.041 = 0.051.
	/// </summary>
	public const float IncreasingAmountOfDefaultCriticalRate = 0.0041f;	// Increasing amount of default critical rate per level of player's ability
	public const float MaxTimeOfHandAnim = 0.3f;									// Play time of hand anim

	/// <summary>
	/// These are half extents, so the full map spans 30 by 12 units.
	/// </summary>
	public const float HalfXSizeOfMap = 15f;
	public const float HalfZSizeOfMap = 6f;
	public const int RecommendReward = 5;

	/*
	 * Server
	 */
	public const string GameServerURL = "http://203.0.113.10:8088/OH/index.jsp";
	
	public const string productID0 = "PRODUCT_ID_CASH20";
	public const string productID1 = "PRODUCT_ID_CASH55";
	public const string productID2 = "PRODUCT_ID_CASH120";
	public const string productID3 = "PRODUCT_ID_CASH360";
	public const string productID4 = "PRODUCT_ID_CASH675";
	
	public const int EncryptionKey = 175;
	public const int EncryptionByteSize = 3;
	public const int EncryptionBitInterval = 8;
	public const string SecretKey = "YOUR_SECRET_KEY";
}
