using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Localized texts by key, read from the TextAsset "Localization/" + the language name
/// (key = value lines). One instance lives across scenes; it is made on first use if no scene holds one.
/// </summary>
public class Localization : MonoBehaviour
{
	private static Localization s_Instance = null;
	public static Localization instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(Localization)) as Localization;
				if (s_Instance == null)
				{
					GameObject TmpGO = new GameObject("Localization");
					DontDestroyOnLoad(TmpGO);
					s_Instance = TmpGO.AddComponent<Localization>();
				}
			}
			return s_Instance;
		}
	}

	private Dictionary<string, string> Texts = null;
	private Language LoadedLanguage;

	/// <summary>
	/// The language kept in Setting.LanguageState.
	/// </summary>
	public Language currentLanguage
	{
		get
		{
			return (Language)Setting.LanguageState;
		}
	}

	/// <summary>
	/// The text of the key in the current language, or the key itself when the file lacks it.
	/// </summary>
	public string Get(string key)
	{
		Language TmpLanguage = currentLanguage;
		if (Texts == null || LoadedLanguage != TmpLanguage)
			Load(TmpLanguage);

		string TmpValue;
		if (key != null && Texts.TryGetValue(key, out TmpValue))
			return TmpValue;
		return key;
	}

	/// <summary>
	/// A missing text file leaves the dictionary empty, so every key reads as itself.
	/// </summary>
	private void Load(Language TmpLanguage)
	{
		LoadedLanguage = TmpLanguage;

		TextAsset TmpAsset = Resources.Load("Localization/" + TmpLanguage.ToString(), typeof(TextAsset)) as TextAsset;
		if (TmpAsset != null)
			Texts = new ByteReader(TmpAsset).ReadDictionary();
		else
			Texts = new Dictionary<string, string>();
	}
}
