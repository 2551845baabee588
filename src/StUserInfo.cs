/*
 * Holds one lazily created user profile with default counters, shared by all callers through
 * Instance, plus static device and bundle identifiers.
 */
using UnityEngine;

public class StUserInfo
{
	private static readonly string keyStorage = "userinfo";
	
	private static StUserInfo mInstance;
	
	public static StUserInfo Instance
	{
		get
		{
			// Created on first access with the constructor's defaults; unlike SoundManager,
			// creation here takes no lock.
			if (mInstance == null)
			{
				mInstance = new StUserInfo();
			}
			
			return mInstance;
		}
	}
	
	private int revision;
	private int userid;
	private string username;
	private bool removeAds;
	private int numHeart;
	private int numMission;
	private int numCoin;
	private int numDiamond;
	private int numGold;
	private int bestScoreTurbo;
	private int bestScoreClassic;
	private int wordRank;
	private int exp;
	private bool isShowRateGame;
	
	/// <summary>
	/// Read once, when the class is first initialized, from Unity's device identifier.
	/// </summary>
	public static string deviceId = SystemInfo.deviceUniqueIdentifier;
	public static readonly string bundleId = "com.example.dotarun";
	
	/// <summary>
	/// The profile starts with five hearts and zero counts; userid, numGold, wordRank and exp are
	/// not set here and keep the int default of 0.
	/// </summary>
	public StUserInfo()
	{
		revision = 0;
		username = "noname";
		removeAds = false;
		numHeart = 5;
		numMission = 0;
		numCoin = 0;
		numDiamond = 0;
		bestScoreClassic = 0;
		bestScoreTurbo = 0;
		isShowRateGame = false;
	}
}
