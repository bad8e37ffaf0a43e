using UnityEngine;
using System;
using System.Text;

/// <summary>
/// Codec of the saved data. GetHash writes each field as base64 key and value, and seals the whole with
/// its MD5, so a string changed by hand no longer decodes.
/// </summary>
public class Mng_Encryption
{
	private static Mng_Encryption s_Instance = null;
	public static Mng_Encryption Instance
	{
		get
		{
			if(s_Instance == null)
				s_Instance = new Mng_Encryption();
			return s_Instance;
		}
	}

	public string GetHash(PostDataSet[] DataSets)
	{
		StringBuilder Sb = new StringBuilder();

		for(int i = 0; i < DataSets.Length; i++)
		{
			Sb.Append(ToBase64(DataSets[i].Key)).Append(':').Append(ToBase64(DataSets[i].Value)).Append('.');
		}

		return Sb.ToString() + GetSeal(Sb.ToString());
	}

	/// <summary>
	/// Returns the "data" field, or "error" when the string is not one that GetHash made.
	/// </summary>
	public string GetDecodeData(string EncodedData)
	{
		try
		{
			int TmpIndex = EncodedData.LastIndexOf('.') + 1;
			string Body = EncodedData.Substring(0, TmpIndex);

			if(TmpIndex == 0 || GetSeal(Body) != EncodedData.Substring(TmpIndex))
				return "error";

			foreach(string Field in Body.TrimEnd('.').Split('.'))
			{
				string[] Pair = Field.Split(':');
				if(FromBase64(Pair[0]) == "data")
					return FromBase64(Pair[1]);
			}
		}
		catch(FormatException)
		{
		}

		return "error";
	}

	private string GetSeal(string Body)
	{
		return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(Body))).ToLowerInvariant();
	}

	private string ToBase64(string Text)
	{
		return Convert.ToBase64String(Encoding.UTF8.GetBytes(Text));
	}

	private string FromBase64(string Text)
	{
		return Encoding.UTF8.GetString(Convert.FromBase64String(Text));
	}
}
