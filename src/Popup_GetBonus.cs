/*
 * Grants a reward by index: it plays the matching sprite animation, adds items or buys a character
 * or vehicle, shows the localized name and saves. An index at or above the animation count skips
 * the grant and closes at once. Closing sends character rewards to the character list and vehicle
 * rewards to the vehicle list. Indices 8 and 9 open an egg-hatching popup instead. Either way it
 * saves again, refreshes the main UI and market counts, and destroys itself. FixedUpdate spins the
 * background light.
 */
using UnityEngine;

public class Popup_GetBonus : MonoBehaviour {
	public Transform Tf_Light;
	public PackedSprite PS_Items;
	public SpriteText Lbl_Name;

	private int ItemIndex;
	// Use this for initialization
	public void Init ( int itemIndex )
	{
		this.ItemIndex = itemIndex;

		// The animation count bounds the valid indices. With 11 animations, index 11 goes straight
		// to Click_BtnClose and grants nothing.
		if ( this.ItemIndex < this.PS_Items.animations.Length )
		{
			this.PS_Items.PlayAnim ( this.ItemIndex );

			string TmpText = string.Empty;
			float TmpScale = 0f;

			switch ( this.ItemIndex )
			{
			case 0:
				TmpText = "ItemName1";
				GameData.item.MovingSpeed.Add ( 3 );
				break;
			case 1:
				TmpText = "ItemName2";
				GameData.item.Small.Add ( 3 );
				break;
			case 2:
				TmpText = "ItemName3";
				GameData.item.FinalFlight.Add ( 3 );
				break;
			case 3:
				TmpText = "ItemName0";
				GameData.item.Book.Add ( 2 );
				break;
			case 4:
				TmpText = "CharacterName1";
				GameData.PurchaseCharacter ( 1, 3, 0, 0 );
				TmpScale = 2f;
				break;
			case 5:
				TmpText = "CharacterName2";
				GameData.PurchaseCharacter ( 2, 3, 0, 0 );
				TmpScale = 2f;
				break;
			case 6:
				TmpText = "VehicleName1";
				GameData.PurchaseVehicle ( 1, 3, 0, 0 );
				TmpScale = 2f;
				break;
			case 7:
				TmpText = "VehicleName2";
				GameData.PurchaseVehicle ( 2, 3, 0, 0 );
				TmpScale = 2f;
				break;
			case 8:
				TmpText = "Egg0";
				TmpScale = 2f;
				break;
			case 9:
				TmpText = "Egg1";
				break;
			case 10:
				TmpText = "ItemName4";
				GameData.item.Baton.Add ( 2 );
				break;
			}
			// Character and vehicle rewards and index 8 draw at double scale; the others keep the
			// prefab scale.
			if ( TmpScale > 0f )
			{
				PS_Items.transform.localScale *= TmpScale;
			}
			this.Lbl_Name.Text = Localization.instance.Get ( TmpText );

			GameData.SaveGameData ();

			FrequentFunction.PlayOneShotAudio ( "Audios/UI/PurchasedCharacter" );
		}
		else
		{
			this.Click_BtnClose ();
		}
	}
	void FixedUpdate ()
	{
		// Turns the light 20 degrees per second, clockwise around Z, scaled by frame time.
		Tf_Light.Rotate ( 0f, 0f, -20f * Time.deltaTime );
	}
	void Click_BtnClose()
	{
		switch ( this.ItemIndex )
		{
		case 4:
		case 5:
		case 6:
		case 7:
			Mng_Popup TmpMngPopup = FindObjectOfType ( typeof ( Mng_Popup ) ) as Mng_Popup;
			if ( TmpMngPopup != null )
			{
				switch ( this.ItemIndex )
				{
				case 4:
				case 5:
					TmpMngPopup.ShowPopupCharacters ();
					break;
				case 6:
				case 7:
					TmpMngPopup.ShowPopupVehicles ();
					break;
				}
			}
			break;
		case 8:
		case 9:
			int TmpEggType = 0;
			// Index 8 hatches egg type 0 and index 9 hatches egg type 1.
			if ( this.ItemIndex == 9 ) TmpEggType = 1;

			// The pet purchase count rises before the hatch popup opens.
			++GameData.user.PurchasePetCount;

			Popup_HatchEgg TmpPopupHatchEgg = (Popup_HatchEgg)Instantiate ( Resources.Load ( "Prefabs/Etc/Popups/Popup_HatchEgg", typeof ( Popup_HatchEgg ) ), Vector3.zero, Quaternion.identity );
			if ( TmpPopupHatchEgg != null ) TmpPopupHatchEgg.Init ( TmpEggType );
			break;
		}

		GameData.SaveGameData ();

		Mng_MainUI.instance.RenewAll ();
		Mng_MainUI.instance.MngMarket.Renew_Quantities ();

		FrequentFunction.PlayOneShotAudio ( "Audios/UI/ClickBtn0" );

		Destroy ( gameObject );
	}
}
