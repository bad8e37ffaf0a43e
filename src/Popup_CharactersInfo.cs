/*
 * Fills one character slot. It loads the slot's image, then shows either an owned background with
 * a remaining-count label, or an unowned background with the price panel.
 */
using UnityEngine;

public class Popup_CharactersInfo : MonoBehaviour {
	public PackedSprite PS_BackGround;
	public PackedSprite PS_Image;
	public GameObject GO_Price;
	public SpriteText Lbl_Price;
	public SpriteText Lbl_Count;
	
	public void Renew (int Type, int Count)
	{
		PS_Image.SetTexture((Texture2D)Resources.Load("Textures/Characters/M/"+Type.ToString(), typeof(Texture2D)));
		Lbl_Count.Text = string.Empty;
		if(Count > 0){
			// Counts above 99 leave the label empty, for example the forced 100 for character 0.
			if(Count <= 99)
				Lbl_Count.Text = string.Format(Localization.instance.Get("AvailableCount"), Count.ToString("N0"));
			PS_BackGround.PlayAnim(0);
			GO_Price.SetActive(false);
		}else{
			PS_BackGround.PlayAnim(1);
			GO_Price.SetActive(true);
			int Price = 0;
			switch(Type){
			case 0: Price = 0; break;
			case 1: Price = 4; break;
			case 2: Price = 6; break;
			}
			// Type 1 shows 4 and type 2 shows 6, through the localized money format.
			if(Price > 0)
				Lbl_Price.Text = string.Format(Localization.instance.Get("Money"), Price.ToString("N0"));
		}
	}
}
