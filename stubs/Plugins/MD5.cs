// Stand-in for the MD5 helper the rank requests are signed with: the real MD5 of the UTF-8 text, as lowercase hex.
using System;
using System.Text;

public class MD5 {
	public static string Md5Sum(string strToEncrypt) {
		byte[] Hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		return Convert.ToHexString(Hash).ToLowerInvariant();
	}
}
