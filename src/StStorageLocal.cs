/*
 * Stores strings in PlayerPrefs encrypted through StCypher, decrypts them on read, and saves
 * PlayerPrefs after every write.
 */
using UnityEngine;

public class StStorageLocal
{
	public static void put(string key, string value)
	{
		PlayerPrefs.SetString(key, StCypher.Encrypt(value));

		PlayerPrefs.Save();
	}
	
	public static string  get(string key)
	{
		string value = PlayerPrefs.GetString(key);
		
		// A missing key gives an empty string, returned without decrypting; a value that fails to
		// decrypt comes back as null.
		if(value != null && value != "")
		{
			return StCypher.Decrypt(value);
		}
		return value;
	}
	
	public static  bool exist(string key)
	{
		return PlayerPrefs.HasKey(key);
	}
}
