/// <summary>
/// Twelve weapon kinds; by declaration order, WeaponBomb is 0 through WeaponHarpoon at 11.
/// </summary>
public enum WeaponType
{
	WeaponBomb,
	WeaponTornado,
	WeaponLaser,
	WeaponPowerShot,
	WeaponSuicide,
	WeaponShark,
	WeaponWhirlpool,
	WeaponFire,
	WeaponFreeze,
	WeaponTimer,
	WeaponElectricity,
	WeaponHarpoon
}
