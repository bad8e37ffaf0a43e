using UnityEngine;
using System.Collections;

/// <summary>
/// Posts a WebSlaveParam's form to its url (reached by SendMessage("CallWeb", param)) and, when the
/// answer comes, fills return_value or return_error and sends return_function to return_object with
/// the param. One instance lives across scenes; it is made on first use if no scene holds one.
/// </summary>
public class WebSlave : MonoBehaviour
{
	private static WebSlave s_Instance = null;
	public static WebSlave instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(WebSlave)) as WebSlave;
				if (s_Instance == null)
				{
					GameObject TmpGO = new GameObject("WebSlave");
					DontDestroyOnLoad(TmpGO);
					s_Instance = TmpGO.AddComponent<WebSlave>();
				}
			}
			return s_Instance;
		}
	}

	void Awake()
	{
		if (s_Instance == null)
			s_Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void CallWeb(WebSlaveParam param)
	{
		StartCoroutine(PostWeb(param));
	}

	IEnumerator PostWeb(WebSlaveParam param)
	{
		WWW TmpWWW = new WWW(param.url, param.form);
		yield return TmpWWW;

		if (!string.IsNullOrEmpty(TmpWWW.error))
			param.return_error = TmpWWW.error;
		else
			param.return_value = TmpWWW.text;

		if (param.return_object != null && !string.IsNullOrEmpty(param.return_function))
			param.return_object.SendMessage(param.return_function, param);
	}
}
