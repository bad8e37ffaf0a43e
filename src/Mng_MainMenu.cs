/*
 * Refreshes the main menu from shared GameData state: the level and experience bar, the selected
 * character and vehicle images, and the two pet slots. Show activates the object before RenewAll.
 * Each renew method reads a GameData selection, falls back to a default when that selection is no
 * longer owned, and writes the corrected value back. The private click handlers play audio, open
 * message boxes or call the billing layer.
 */
using UnityEngine;

public class Mng_MainMenu : MonoBehaviour
{
	/// <summary>
	/// UI get and renew values
	/// </summary>
	public SpriteText Lbl_Level;
	public UIProgressBar Prg_Exp;

	public PackedSprite PS_CharactersPreview;
	public PackedSprite PS_CharactersIcon;
	
	public PackedSprite PS_VehiclesPreview;
	public PackedSprite PS_VehiclesIcon;
	
	public PackedSprite PS_Pet0;
	public PackedSprite PS_Pet1;
	public GameObject Btn_PurchasePetSlot;
	
	/// <summary>
	/// Basic functions
	/// </summary>
	public void Show()
	{
		this.gameObject.SetActive(true);
		RenewAll();
	}
	
	public void Hide()
	{	
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Renew UI
	/// </summary>
	public void RenewAll()
	{	
		RenewUI_User();
		RenewUI_SelectedCharacterImage();
		RenewUI_SelectedVehicleImage();
		RenewUI_SelectedPetImage();
	}
	
	public void RenewUI_User()
	{
		Lbl_Level.Text = GameData.user.Level.Value.ToString();
		
		// From level 30 upward the bar is full and labelled Max. Below that, progress is Exp over
		// the level's requirement: 50 of 200 gives 0.25 and the label "25%", with the percentage
		// truncated rather than rounded.
		if(GameData.user.Level.Value < 30)
		{
			Prg_Exp.Value = (float)GameData.user.Exp.Value / (float)GameData.GetLevelExp(GameData.user.Level.Value);
			Prg_Exp.Text = (int)(Prg_Exp.Value * 100) + "%";
		}
		else
		{
			Prg_Exp.Value = 1f;
			Prg_Exp.Text = "Max";
		}
	}
	
	public void RenewUI_SelectedCharacterImage()
	{
		// The owned count is looked up before the id-0 override, so the index lookup runs even for
		// the default character.
		int CharacterCount = GameData.characters[GameData.GetIndexOfCharacter(GameData.SelectedCharacter)].Count.Value;
		
		// Id 0 is treated as always owned, which ends the recursion below: after a reset to 0, the
		// second call takes the display branch.
		if(GameData.SelectedCharacter == 0)
			CharacterCount = 99;
		
		if(CharacterCount > 0)
		{
			int i = GameData.SelectedCharacter;
			
			// Resets the preview to the full texture area before swapping its texture; the vehicle
			// preview skips this step.
			PS_CharactersPreview.SetUVs(new Rect(0, 0, 1, 1));
			PS_CharactersPreview.SetTexture((Texture2D)Resources.Load("Textures/Characters/S/" + i, typeof(Texture2D)));
			
			PS_CharactersIcon.PlayAnim(i);

			PS_CharactersPreview.Hide(false);
			PS_CharactersIcon.Hide(false);
		}
		else 
		{
            GameData.SelectedCharacter = 0;
			
			PS_CharactersPreview.Hide(true);
			PS_CharactersIcon.Hide(true);
			
			//Renew을 다시해서 기본 캐릭터로 찍어준다.
			RenewUI_SelectedCharacterImage();
		}
	}
	
	public void RenewUI_SelectedVehicleImage()
	{
		int VehicleCount = GameData.vehicles[GameData.GetIndexOfVehicle(GameData.SelectedVehicle)].Count.Value;
		
		if(GameData.SelectedVehicle == 0)
			VehicleCount = 99;
		
		if(VehicleCount > 0)
		{
			int i = GameData.SelectedVehicle;
			
			PS_VehiclesPreview.SetTexture((Texture2D)Resources.Load("Textures/Vehicles/S/" + i, typeof(Texture2D)));
			
			PS_VehiclesIcon.PlayAnim(i);
			
			PS_VehiclesPreview.Hide(false);
			PS_VehiclesIcon.Hide(false);
		}
		else 
		{
            GameData.SelectedVehicle = 0;
			
			PS_VehiclesPreview.Hide(true);
			PS_VehiclesIcon.Hide(true);
			
			//Renew을 다시해서 기본 탈것으로 찍어준다.
			RenewUI_SelectedVehicleImage();
		}
	}
		
	public void RenewUI_SelectedPetImage()
	{
		// With no extra pet slot, the second selection is cleared before it is looked up below, so
		// that lookup uses the empty id.
		if(GameData.user.PetSlot.Value > 0)
		{
			Btn_PurchasePetSlot.SetActive(false);
		}
		else
		{
			GameData.SelectedPet1 = string.Empty;
			Btn_PurchasePetSlot.SetActive(true);
		}
		
		int indexOfPet0 = GameData.GetIndexOfPet(GameData.SelectedPet0);
		
		// A negative index means the stored pet id was not found, so the slot is hidden and the
		// selection cleared for later reads.
		if(indexOfPet0 >= 0)
		{
			int petType0 = GameData.pets[indexOfPet0].Type.Value;
			
			if(PS_Pet0.IsHidden())
				PS_Pet0.Hide(false);
			
			PS_Pet0.SetTexture((Texture2D)Resources.Load("Textures/Pets/S/" + petType0, typeof(Texture2D)));			
		}
		else
		{
			PS_Pet0.Hide(true);
			GameData.SelectedPet0 = "";
		}
		
		int indexOfPet1 = GameData.GetIndexOfPet(GameData.SelectedPet1);
		
		if(indexOfPet1 >= 0)
		{
			int petType1 = GameData.pets[indexOfPet1].Type.Value;

			if(PS_Pet1.IsHidden())
				PS_Pet1.Hide(false);
			
			PS_Pet1.SetTexture((Texture2D)Resources.Load("Textures/Pets/S/" + petType1, typeof(Texture2D)));			
		}
		else
		{
			PS_Pet1.Hide(true);
			GameData.SelectedPet1 = "";
		}
	}
	
	/// <summary>
	///  Message Boxes
	/// </summary>
	void PlayAudio_Btn()
	{
		FrequentFunction.PlayOneShotAudio("Audios/UI/ClickBtn0");
	}	
	
	void Click_BtnQnA()
	{
		Mng_MessageBox.instance.CreateMessageBox_OK(Localization.instance.Get("QnAExplanation"));
	}	
	
	void Click_BtnOtherGames()
	{
		ThreeBillingAndroid.Instance.ShowMoreGames();
	}
	
	void Click_BtnQuitGame()
	{
		// Platform 0 hands exit to the Android billing UI; 1 to 3 set the escape flag and spawn
		// the escape popup; any other value does nothing.
		switch((int)CNBillingManager.instance.platform)
		{
		case 0:
			ThreeBillingAndroid.Instance.ExitWithUI();
			break;
		case 1:
		case 2:
		case 3:
			Mng_MessageBox.OnPopupEscape = true;
			Instantiate(Resources.Load("MessageBox/MessageBox_Escape"));
			break;
		}
	}
}
