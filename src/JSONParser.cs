using UnityEngine;
using Procurios.Public;

/// <summary>
/// Keeps a value under a key as JSON in PlayerPrefs.
/// </summary>
public class JSONParser
{
	public static object getDictionary(string Key)
	{
		return JSON.JsonDecode(PlayerPrefs.GetString(Key, string.Empty));
	}

	public static void setDictionary(string Key, object Value)
	{
		PlayerPrefs.SetString(Key, JSON.JsonEncode(Value));
	}
}
