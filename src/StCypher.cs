/*
 * Encrypts and decrypts strings with AES-128 in CBC mode with PKCS7 padding, using a key derived
 * from the static privateKey, and wraps the ciphertext in Base64 with '+' and '/' swapped for '@'
 * and '$'. Init builds the 16-byte key once and both Encrypt and Decrypt call it first. Any
 * exception, including a null input, is logged and the method returns null.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using System;

public class StCypher
{
	public 		static string privateKey = "YOUR_PRIVATE_KEY";
	/// <summary>
	/// Set on the first Init, so changing privateKey afterwards does not change keyBytes.
	/// </summary>
	public static bool isInit = false;
	public static byte[] keyBytes;
	
	public static void Init()
	{
		if(isInit == false)
		{
			isInit = true;
			
			byte[] keybyte = Encoding.UTF8.GetBytes(privateKey);
			
			// The key is always 16 bytes: a longer UTF-8 key is cut to its first 16 bytes, and a
			// shorter one leaves the remaining bytes zero.
			keyBytes = new byte[16];
			Int32 cpyLen = keybyte.Length;
			if(cpyLen > keyBytes.Length)
			{
				cpyLen = keyBytes.Length;
			}
			Array.Copy(keybyte, keyBytes, cpyLen);
		}
	}
	
	public static string Decrypt(string textToDecrypt)
	{
		StCypher.Init();
		try
		{
			RijndaelManaged rijndaelCipher = new RijndaelManaged();
			
			rijndaelCipher.Mode = CipherMode.CBC;
			rijndaelCipher.Padding = PaddingMode.PKCS7;
			
			rijndaelCipher.KeySize = 0x80;
			rijndaelCipher.BlockSize = 0x80;
			
			// Reverses the '@'/'$' substitution before Base64 decoding; bad Base64, a different
			// key or broken padding throw and end in the catch.
			byte[] encryptedData = Convert.FromBase64String(UrlDecodeBase64(textToDecrypt.ToCharArray()));
			rijndaelCipher.Key = keyBytes;
			// Key and IV both come from keyBytes, so Encrypt must set them the same way for text
			// to round-trip.
			rijndaelCipher.IV = keyBytes;
			
			byte[] plainText = rijndaelCipher.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
			
			return Encoding.UTF8.GetString(plainText);
		}catch (Exception e)
		{
			Debug.Log(e.Message.ToString());
		}
		return null;
	}
	
	
	public static string Encrypt(string textToEncrypt)
	{
		StCypher.Init();
		
		try{
			RijndaelManaged rijndaelCipher = new RijndaelManaged();
			
			rijndaelCipher.Mode = CipherMode.CBC;
			rijndaelCipher.Padding = PaddingMode.PKCS7;
			
			rijndaelCipher.KeySize = 0x80;
			rijndaelCipher.BlockSize = 0x80;
			rijndaelCipher.Key = keyBytes;
			rijndaelCipher.IV = keyBytes;
			ICryptoTransform transform = rijndaelCipher.CreateEncryptor();
			
			byte[] plainText = Encoding.UTF8.GetBytes(textToEncrypt);
			string encryptedData = Convert.ToBase64String(transform.TransformFinalBlock(plainText, 0, plainText.Length));
			
			// Swapping '+' and '/' keeps those characters out of the result; '=' padding is left
			// as it is.
			return UrlEncodeBase64(encryptedData.ToCharArray());
		}catch (Exception e)
		{
			Debug.Log(e.Message.ToString());
		}
		return null;
		
	}
	
	/// <summary>
	/// Rewrites the passed array in place and then builds the string from it, so the caller's array
	/// is changed as well.
	/// </summary>
	public static string UrlEncodeBase64(char[] base64Data)
	{
		for(int i=0; i<base64Data.Length; ++i)
		{
			switch(base64Data[i])
			{
			case '+':
				base64Data[i] = '@';
				break;
			case '/':
				base64Data[i] = '$';
				break;
			default:
				break;
			}
		}
		return new string(base64Data);
	}
	
	public static string UrlDecodeBase64(char[] base64Data)
	{
		for(int i=0; i < base64Data.Length; ++i)
		{
			switch(base64Data[i])
			{
			case '@':
				base64Data[i] = '+';
				break;
			case '$':
				base64Data[i] = '/';
				break;
			default:
				break;
			}
		}
		
		return new string(base64Data);
	}
}
