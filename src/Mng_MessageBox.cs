using UnityEngine;

/// <summary>
/// Opens the message boxes. It lives across scenes and holds its boxes as children, so a box opened
/// while a scene loads stays open in the next one. OK sends the method to the target, with the int
/// where one is given.
/// </summary>
public class Mng_MessageBox : MonoBehaviour
{
	public static Mng_MessageBox instance;

	/// <summary>
	/// True while the escape box is open.
	/// </summary>
	public static bool OnPopupEscape;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The back key on the main menu takes its quit path, unless the escape box is open.
	/// </summary>
	void Update()
	{
		if(!Input.GetKeyDown(KeyCode.Escape) || OnPopupEscape)
			return;
		Mng_MainMenu TmpMng_MainMenu = FindObjectOfType(typeof(Mng_MainMenu)) as Mng_MainMenu;
		if(TmpMng_MainMenu != null)
			TmpMng_MainMenu.SendMessage("Click_BtnQuitGame");
	}

	public void CreateMessageBox_OK(string Message)
	{
		CreateMessageBox("MessageBox/MessageBox_OK", Message, null, null, -1);
	}

	public void CreateMessageBox_OKCancel(string Message, GameObject Target, string MethodName)
	{
		CreateMessageBox("MessageBox/MessageBox_OKCancel", Message, Target, MethodName, -1);
	}

	public void CreateMessageBox_OKCancel(string Message, GameObject Target, string MethodName, int Param)
	{
		CreateMessageBox("MessageBox/MessageBox_OKCancel", Message, Target, MethodName, Param);
	}

	public void CreateMessageBox_ConsumeMoney(int Gold, int Cash, string Message, GameObject Target, string MethodName, int Param)
	{
		MessageBox TmpMessageBox = CreateMessageBox("MessageBox/MessageBox_ConsumeMoney", Message, Target, MethodName, Param);
		TmpMessageBox.Lbl_Gold.Text = Gold.ToString("N0");
		TmpMessageBox.Lbl_Cash.Text = Cash.ToString("N0");
	}

	MessageBox CreateMessageBox(string PrefabPath, string Message, GameObject Target, string MethodName, int Param)
	{
		MessageBox TmpMessageBox = (MessageBox)Instantiate(Resources.Load(PrefabPath, typeof(MessageBox)));
		TmpMessageBox.transform.parent = transform;
		TmpMessageBox.Init(Message, Target, MethodName, Param);
		return TmpMessageBox;
	}
}
