/*
 * Init stores a target object and method name; OK sends that method to the target if it still
 * exists, and both OK and cancel destroy the box.
 */
using UnityEngine;

/// <summary>
/// A box opened by Mng_MessageBox. Param -1 sends the method without an argument.
/// </summary>
public class MessageBox : MonoBehaviour
{
	public SpriteText Lbl_Message;
	public SpriteText Lbl_Gold;
	public SpriteText Lbl_Cash;

	private GameObject Target;
	private string MethodName;
	private int Param = -1;

	public void Init(string Message, GameObject TmpTarget, string TmpMethodName, int TmpParam)
	{
		Lbl_Message.Text = Message;
		Target = TmpTarget;
		MethodName = TmpMethodName;
		Param = TmpParam;
	}

	void Click_BtnOK()
	{
		FrequentFunction.PlayClickBtnAudio();
		// If the target was destroyed while the box was open, nothing is sent, but the box still
		// closes.
		if(Target != null)
		{
			if(Param == -1)
				Target.SendMessage(MethodName);
			else
				Target.SendMessage(MethodName, Param);
		}
		Destroy(gameObject);
	}

	void Click_BtnCancel()
	{
		FrequentFunction.PlayClickBtnAudio();
		Destroy(gameObject);
	}
}
