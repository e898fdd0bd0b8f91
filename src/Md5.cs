/*
 * Returns the MD5 digest of a string's UTF-8 bytes as 32 lowercase hexadecimal characters.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

public class Md5 : MonoBehaviour {

	public static string Md5Sum(string strToEncrypt){

		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding ();

		byte[] bytes = ue.GetBytes (strToEncrypt);

		System.Security.Cryptography.MD5CryptoServiceProvider md5=new System.Security.Cryptography.MD5CryptoServiceProvider();

		byte [] data=md5.ComputeHash(bytes);

		string hashString=string.Empty;

		for (int i = 0; i < data.Length; i++) {

			// Each byte becomes two hex digits. Without the padding, 0x0a would give "a" instead
			// of "0a".
			hashString += System.Convert.ToString (data [i], 16).PadLeft (2, '0');
		}

		// Sixteen bytes at two digits each already make 32 characters, so this pad never changes
		// the result.
		return hashString.PadLeft (32, '0');
	}
}
