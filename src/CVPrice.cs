using UnityEngine;

/// <summary>
/// Coin and weapon prices are ints, while upgrade, revival and gift prices are floats.
/// </summary>
public static class CVPrice
{
	/*
	 * CVPrice
	 */	
	public const int Item0 = 800;								// Weapon Item0 - Player heal
	public const int Item1 = 300;								// Weapon Item1 - Player magnet
	public const int Item2 = 300;								// Weapon Item2 - Player shield 
	public const int Item3 = 500;								// Weapon Item3 - Player power shot
	public const int Item4 = 1200;								// Weapon Item4 - Player double bomb
	public const int Item5 = 500;								// Weapon Item5 - Player you win
	public const int Item6 = 2;									// Coin
	public const int Item7 = 19999;								// Event item
	public const int Item8 = 19999;								// Event item
	
	public const int CoinFree = 2;

	public const int Character1 = 4;								// Price of selected character
	public const int Character2 = 6;								// Price of selected character
	public const int CharacterCount = 99;							// Price of specific character, if amount of character price is same it is will be aggregate

	public const int Vehicle1 = 4;									// Price of selected vehicle
	public const int Vehicle2 = 6;										// Price of selected vehicle
	public const int VehicleCount = 99;								// Price of specific vehicle, if amount of character price is same it is will be aggregate

	public const int PurchasePet0 = 4000;
	public const int PurchasePet1 = 4;

	public const int PetSlot = 4;

	/// <summary>
	/// There are twelve entries, one per WeaponType member in the same order, and index 0 is the
	/// bomb.
	/// </summary>
	public const int PurchaseWeapon0 = 0;						// Bomb
	public const int PurchaseWeapon1 = 0;								
	public const int PurchaseWeapon2 = 2500;
	public const int PurchaseWeapon3 = 5000;
	public const int PurchaseWeapon4 = 7500;
	public const int PurchaseWeapon5 = 11000;
	public const int PurchaseWeapon6 = 14000;
	public const int PurchaseWeapon7 = 16500;
	public const int PurchaseWeapon8 = 19500;
	public const int PurchaseWeapon9 = 22500;
	public const int PurchaseWeapon10 = 25000;
	public const int PurchaseWeapon11 = 28000;
	
	public const float UpgradeAbility0 = 0.1f;
	public const float UpgradeAbility1 = 0.5f;
	public const float UpgradeAbility2 = 1f;
	public const float UpgradeAbility3 = 2f;
	
	/// <summary>
	/// This set runs parallel to UpgradeAbility0 to UpgradeAbility3, so keep the two in step when
	/// adding a tier.
	/// </summary>
	public const float UpgradeAbility0_Telecom = 0.1f;
	public const float UpgradeAbility1_Telecom = 1f;
	public const float UpgradeAbility2_Telecom = 2f;
	public const float UpgradeAbility3_Telecom = 2f;
	
	public const float UpgradeWeapon0 = 1f;						// Each one will be charged, if weapon isn't selected
	public const float UpgradeWeapon1 = 2f;						// Each one will be charged, if weapon isn't selected
	
	public const float Revival = 2f;							// Revival   
	
	public const float SuperGift = 3f;							// Super gift
	

	/*
	 * Codes of purchase
	 */
	public const string Code_PurchaseCharacter0 = "001";
	public const string Code_PurchaseCharacter1 = "002";
	
	public const string Code_PurchaseVehicle0 = "003";
	public const string Code_PurchaseVehicle1 = "004";

	public const string Code_PurchasePet1 = "005";

	public const string Code_PurchaseRandomBox = "006";

	/// <summary>
	/// Coin codes are not adjacent: Coin0 is 007 and Coin1 is 015.
	/// </summary>
	public const string Code_PurchaseCoin0 = "007";
	
	public const string Code_UpgradeAbility0 = "008";
	public const string Code_UpgradeAbility1 = "009";
	public const string Code_UpgradeAbility2 = "010";
	public const string Code_UpgradeAbility3 = "011";
	
	public const string Code_UpgradeWeapon0 = "012";
	public const string Code_UpgradeWeapon1 = "013";

	public const string Code_PurchasePetSlot = "014";

	public const string Code_PurchaseCoin1 = "015";

	public const string Code_Revival = "016";

	public const string Code_SuperGift = "017";

	/*
	 * Daily reward
	 */
	public const int DailyReward0 = 200;
	public const int DailyReward1 = 500;
	public const int DailyReward2 = 1000;
	public const int DailyReward3 = 1200;
	public const int DailyReward4 = 1200;
	public const int DailyReward5 = 1200;
	public const int DailyReward6 = 2500;
	
}
