using UnityEngine;

/// <summary>
/// Tells the change of my rank since the last visit to the ranking: state 0 a rise, 1 a fall, by so
/// many places. OK closes it.
/// </summary>
public class MessageBox_RankState : MonoBehaviour
{
	public SpriteText Lbl_Message;

	public void Init(int state, ulong amount)
	{
		if (state == 0)
			Lbl_Message.Text = string.Format(Localization.instance.Get("RankUp"), amount.ToString("N0"));
		else
			Lbl_Message.Text = string.Format(Localization.instance.Get("RankDown"), amount.ToString("N0"));
	}

	void Click_BtnOK()
	{
		FrequentFunction.PlayClickBtnAudio();
		Destroy(gameObject);
	}
}
