/*
 * Requests a purchase that names Revival as the method to run. Revival sets a flag, so ClosePopup
 * revives the game instead of stopping it before the popup is destroyed.
 */
using UnityEngine;

public class Popup_RevivalWithCash : MonoBehaviour {
	private GameManager GM;
	private bool OnRevival;
	public void Init ( GameManager TmpGM )
	{
		this.GM = TmpGM;
	}
	void Click_BtnRevivalWithCash ()
	{
		CNBillingManager.instance.purchaseItem ( "016", gameObject, "Revival", -1 );
	}
	void Revival ()
	{
		this.OnRevival = true;

		this.ClosePopup ();
	}
	void ClosePopup ()
	{
		if ( this.OnRevival )
		{
			GM.Revival ();
		}
		else
		{
			GM.StopGame ();
		}

		Destroy ( gameObject );
	}
}
