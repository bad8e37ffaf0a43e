/*
 * Shows a granted weapon's animation, plus a name and explanation from localization keys built
 * with the weapon type. A type at or above the animation count closes the popup at once, and the
 * light spins while it is open.
 */
using UnityEngine;

public class Popup_GetWeapon : MonoBehaviour {
	public Transform Tf_Light;
	public PackedSprite PS_Weapons;
	public SpriteText Lbl_WeaponName;
	public SpriteText Lbl_WeaponExplanation;
	// Use this for initialization
	public void Init ( int WeaponType )
	{
		if ( WeaponType < this.PS_Weapons.animations.Length )
		{
			this.PS_Weapons.PlayAnim ( WeaponType );
			this.Lbl_WeaponName.Text = Localization.instance.Get ( Mng_Text.CombineString ( "WeaponName", WeaponType.ToString () ) );
			this.Lbl_WeaponExplanation.Text = Localization.instance.Get ( Mng_Text.CombineString ( "WeaponLExplanation", WeaponType.ToString () ) );
		}
		else
		{
			this.Click_BtnClose ();
		}
	}
	void FixedUpdate ()
	{
		Tf_Light.Rotate ( 0f, 0f, -20f * Time.deltaTime );
	}
	void Click_BtnClose ()
	{
		Destroy ( gameObject );
	}
}
