/*
 * Holds player values as static fields, each built once in the static constructor with a starting
 * value and a key string, and changes the coin balance while refreshing the first MoneyUI found in
 * the scene.
 */
using UnityEngine;


public class PlayerInfo2 {

	public static SuperInt IS_SOUND;
	public static SuperInt SCORE_BEST;
	public static SuperString NAME;
	public static SuperIntEncryption COIN;
	public static SuperIntEncryption GEM;
	public static SuperInt EXP;
	public static SuperIntEncryption MISSION;
	public static SuperArrayInt STARS;

	static PlayerInfo2()
	{
		PlayerInfo2.STARS = new SuperArrayInt (50, 1, "s");
		PlayerInfo2.MISSION = new SuperIntEncryption (0, "uampgvz");
		PlayerInfo2.EXP = new SuperInt (0, "dsdfzsdfl;k");
		PlayerInfo2.SCORE_BEST = new SuperInt (0, "df23");
		PlayerInfo2.NAME = new SuperString ("noname", "sd");
		PlayerInfo2.COIN = new SuperIntEncryption (0, "dkffdgjkj");
		PlayerInfo2.GEM = new SuperIntEncryption (0, "sdfsdf");
		PlayerInfo2.IS_SOUND = new SuperInt (1, "issound");
	}


	public static bool TryToBuyCoin(int value)
	{
		// With COIN at 100, a value of 30 leaves 70 and returns true; a value of 150 changes
		// nothing, calls TW.I.AddWarning and returns false.
		if (PlayerInfo2.COIN.Get () >= value) {
			PlayerInfo2.COIN.PlusAndSave (-value);
			MoneyUI money_ui = GameObject.FindObjectOfType<MoneyUI>();
			if(money_ui!=null){
				money_ui.OnUpdateInfo();
			}
			return true;
		}
		else
		{
			TW.I.AddWarning(string.Empty, "Not enough coin!", null);
		}
		return false;
	}

	public static void AddCoin(int value)
	{
        
        // No balance check is made here, so the sign of value alone decides whether coins rise or
        // fall.
        PlayerInfo2.COIN.PlusAndSave (value);
		MoneyUI money_ui = GameObject.FindObjectOfType<MoneyUI>();
		if(money_ui!=null){
			money_ui.OnUpdateInfo();
		}
	}

}
