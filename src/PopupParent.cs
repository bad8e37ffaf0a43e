/*
 * Base for popups. ShowPopup plays a click, activates the object and calls Renew; HidePopup calls
 * Hide before deactivating. Subclasses override only the empty hooks they need.
 */
using UnityEngine;

public class PopupParent : MonoBehaviour {
	public void ShowPopup ()
	{
		FrequentFunction.PlayOneShotAudio("Audios/UI/ClickBtn0");
		this.gameObject.SetActive(true);
		Renew();
	}
	public void HidePopup ()
	{
		Hide();
		this.gameObject.SetActive(false);
	}
	public virtual void Hide () {}
	public virtual void Renew () {}
	public virtual void Renew (int Value) {}
	public virtual void Renew (string Value) {}
}
