using UnityEngine;

/// <summary>
/// Asks whether to quit. OK quits the application; cancel closes the box and clears
/// Mng_MessageBox.OnPopupEscape.
/// </summary>
public class MessageBox_Escape : MonoBehaviour
{
	void Click_BtnOK()
	{
		FrequentFunction.PlayClickBtnAudio();
		Application.Quit();
	}

	void Click_BtnCancel()
	{
		FrequentFunction.PlayClickBtnAudio();
		Mng_MessageBox.OnPopupEscape = false;
		Destroy(gameObject);
	}
}
