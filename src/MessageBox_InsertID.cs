using UnityEngine;

/// <summary>
/// Asks a new player for an ID. OK gives the typed ID to the ranking and closes; an empty ID is not
/// taken and the box stays open.
/// </summary>
public class MessageBox_InsertID : MonoBehaviour
{
	public UITextField TF_ID;

	void Click_BtnOK()
	{
		FrequentFunction.PlayClickBtnAudio();
		string TmpID = TF_ID.Text;
		if(string.IsNullOrEmpty(TmpID))
			return;

		RankManager.instance.SetPlayerID(TmpID);
		Destroy(gameObject);
	}
}
