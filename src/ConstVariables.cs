using UnityEngine;

public static class ConstVariables
{
	/*
	 * Upgrade
	 */
	public const int MaxCountOfCoins = 6;						// Max count of coins
	/// <summary>
	/// CV.ChargingMinuteOfCoin is 10 while this is 6, and the two are separate constants.
	/// </summary>
	public const int ChargingTimeOfCoin = 6;					// Charging minute of coin
	public const int MaxLevelOfAbilities = 25;					// The maximum value of ability
	public const int MaxLevelOfWeapons = 10;					// The maximum value of weapon power
	public const int PowerOfCritical = 5;						// Power of critical
}
