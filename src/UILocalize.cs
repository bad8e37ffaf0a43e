using UnityEngine;

/// <summary>
/// Localize SpriteText
/// </summary>

[ExecuteInEditMode]
public class UILocalize : MonoBehaviour
{
	public string key;

	
	private Language lastLanguage;

	void Start ()
	{
		if (Localization.instance != null)
		{
			Localize();
		}
	}

	/// <summary>
	/// Runs again on enable only if the language changed since the last Localize, for example while
	/// the object was disabled. Without a localization it does nothing, as Start.
	/// </summary>
	void OnEnable ()
	{
		if (Localization.instance != null && lastLanguage != Localization.instance.currentLanguage)
			Localize();
	}

	public void Localize ()
	{
		// An empty key leaves the label text and lastLanguage untouched.
		if (string.IsNullOrEmpty(key)) return;

		lastLanguage = Localization.instance.currentLanguage;


		Localization loc = Localization.instance;
		string val = string.IsNullOrEmpty(key) ? string.Empty : loc.Get(key);
		SpriteText lbl = gameObject.GetComponent<SpriteText>();
		if (lbl != null)
		{
			lbl.Text = val;
		}
	}
}
