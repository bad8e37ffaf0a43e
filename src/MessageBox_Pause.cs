using UnityEngine;

/// <summary>
/// The pause box that GameManager opens on Escape; resume closes it and goes back to play.
/// </summary>
public class MessageBox_Pause : MonoBehaviour
{
	void Click_BtnResume()
	{
		FrequentFunction.PlayClickBtnAudio();

		GameManager TmpGameManager = FindObjectOfType(typeof(GameManager)) as GameManager;
		if(TmpGameManager != null)
			TmpGameManager.PauseOffGame();

		Destroy(gameObject);
	}
}
