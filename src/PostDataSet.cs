using UnityEngine;

/// <summary>
/// One named value handed to Mng_Encryption.
/// </summary>
public class PostDataSet
{
	public string Key;
	public string Value;

	public PostDataSet(string TmpKey, string TmpValue)
	{
		Key = TmpKey;
		Value = TmpValue;
	}
}
