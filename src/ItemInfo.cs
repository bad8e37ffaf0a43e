/*
 * Switches an item slot between usable and disabled. It sets the button state and the image
 * animation (0 when active, 1 when disabled) and records the flag that IsAvailable returns.
 */
using UnityEngine;

public class ItemInfo: MonoBehaviour
{
	bool Available;
	
	public UIButton Btn_BG;
	public PackedSprite Ps_Image;
	public SpriteText Lbl_CntItems;
	
	public void ActivateUI()
	{
		Btn_BG.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		Ps_Image.PlayAnim(0);
		
		Available = true;
	}
	
	public void DeactivateUI()
	{
		Btn_BG.SetControlState(UIButton.CONTROL_STATE.DISABLED);
		Ps_Image.PlayAnim(1);
		
		Available = false;
	}
	
	public void SetSpriteText(string TmpStr)
	{
		if (Lbl_CntItems != null) {
			Lbl_CntItems.Text = TmpStr;
		}
	}
	
	public bool IsAvailable()
	{
		return Available;
	}
}
