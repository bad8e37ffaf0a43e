/*
 * Awards the level-up reward on Start: one coin plus 300 + 100 × level gold. On even levels 2
 * through 20 it also unlocks that level's weapon if none is held yet, opening the weapon popup. It
 * then fills the labels, plays an effect at once and a character voice one second later, and
 * saves.
 */
using UnityEngine;

public class Popup_LevelUp : MonoBehaviour {
	public SpriteText Lbl_Level;
	public SpriteText Lbl_ScoreBonusRate;
	public SpriteText Lbl_Gold;
	// Use this for initialization
	void Start () {
		int TmpLevel = GameData.user.Level.get();
		// Uses the level already raised before this popup opens, so level 5 gives 300 + 500 = 800
		// gold.
		int TmpGetGold = 300 + ( TmpLevel * 100 );

		GameData.user.Coin.Add ( 1 );
		GameData.PurchaseGold ( TmpGetGold, 0 );

		this.Lbl_Level.Text = TmpLevel.ToString();
		// The score bonus percent equals the level, matching the level × 1% bonus computed in
		// Popup_Result.
		this.Lbl_ScoreBonusRate.Text = GameData.user.Level.get() + "%";
		this.Lbl_Gold.Text = TmpGetGold.ToString ( "N0" );

		// Odd levels, and even levels without a case such as 22, skip the weapon grant.
		if ( GameData.user.Level.get() % 2 == 0 )
		{
			Weapon TmpWeapon = GameData.weapon;
			// This value is only read when a case sets AvailablePopup, and every such case
			// overwrites it first.
			WeaponType TmpType = WeaponType.WeaponBomb;
			bool AvailablePopup = false;

			switch ( GameData.user.Level.get() )
			{
			case 2:
				// A weapon already held (count not 0) is not granted again, and no popup opens.
				if ( TmpWeapon.Laser.get() == 0 )
				{
					TmpWeapon.Laser.Add ( 1 );
					TmpType = WeaponType.WeaponLaser;
					AvailablePopup = true;
				}
				break;
			case 4:
				if ( TmpWeapon.PowerShot.get() == 0 )
				{
					TmpWeapon.PowerShot.Add ( 1 );
					TmpType = WeaponType.WeaponPowerShot;
					AvailablePopup = true;
				}
				break;
			case 6:
				if ( TmpWeapon.Suicide.get() == 0 )
				{
					TmpWeapon.Suicide.Add ( 1 );
					TmpType = WeaponType.WeaponSuicide;
					AvailablePopup = true;
				}
				break;
			case 8:
				if ( TmpWeapon.Shark.get() == 0 )
				{
					TmpWeapon.Shark.Add ( 1 );
					TmpType = WeaponType.WeaponShark;
					AvailablePopup = true;
				}
				break;
			case 10:
				if ( TmpWeapon.Whirlpool.get() == 0 )
				{
					TmpWeapon.Whirlpool.Add ( 1 );
					TmpType = WeaponType.WeaponWhirlpool;
					AvailablePopup = true;
				}
				break;
			case 12:
				if ( TmpWeapon.Fire.get() == 0 )
				{
					TmpWeapon.Fire.Add ( 1 );
					TmpType = WeaponType.WeaponFire;
					AvailablePopup = true;
				}
				break;
			case 14:
				if ( TmpWeapon.Freeze.get() == 0 )
				{
					TmpWeapon.Freeze.Add ( 1 );
					TmpType = WeaponType.WeaponFreeze;
					AvailablePopup = true;
				}
				break;
			case 16:
				if ( TmpWeapon.Timer.get() == 0 )
				{
					TmpWeapon.Timer.Add ( 1 );
					TmpType = WeaponType.WeaponTimer;
					AvailablePopup = true;
				}
				break;
			case 18:
				if ( TmpWeapon.Electricity.get() == 0 )
				{
					TmpWeapon.Electricity.Add ( 1 );
					TmpType = WeaponType.WeaponElectricity;
					AvailablePopup = true;
				}
				break;
			case 20:
				if ( TmpWeapon.Harpoon.get() == 0 )
				{
					TmpWeapon.Harpoon.Add ( 1 );
					TmpType = WeaponType.WeaponHarpoon;
					AvailablePopup = true;
				}
				break;
			}
			if ( AvailablePopup )
			{
				// Writes the changed weapon counts back to GameData.weapon.
				GameData.weapon = TmpWeapon;

				Popup_GetWeapon TmpPopupGetWeapon = (Popup_GetWeapon)Instantiate ( Resources.Load ( "Prefabs/Etc/Popups/Popup_GetWeapon", typeof ( Popup_GetWeapon ) ), Vector3.zero, Quaternion.identity );
				TmpPopupGetWeapon.Init ( (int)TmpType );
			}
		}

		this.CreateEffectAudio ();
		this.Invoke ( "CreateVoice", 1f );

		GameData.SaveGameData ();
	}
	void CreateEffectAudio ()
	{
		FrequentFunction.PlayOneShotAudio ( "Audios/Etc/LevelUp" );
	}
	void CreateVoice ()
	{
		// Integer Random.Range excludes the upper bound, so the voice variant is 0 or 1.
		FrequentFunction.PlayOneShotAudio ( "Audios/MainMenu/Voice/LevelUp/" + GameData.SelectedCharacter.ToString () + "/" + Random.Range ( 0, 2 ).ToString () );
	}
	void Click_BtnClose ()
	{
		Destroy ( gameObject );
	}
}
