/*
 * Holds a static encrypted mission counter and spends coin or gem balances kept in PlayerInfo2,
 * opening a no-money window through TW when the balance is short.
 */
using UnityEngine;

public class UserInfo
{
	public static SuperIntEncryption MISSION = new SuperIntEncryption (0, "uampgvz");

	/// <summary>
	/// Returns true only after deducting and saving; a balance equal to value is enough. Any other
	/// Money value returns false with no window.
	/// </summary>
	public static bool TryToBuy (Money MONEY, int value)// for currency
	{
		
		if (MONEY == Money.COIN) {
			if (PlayerInfo2.COIN.Get () >= value) {
				PlayerInfo2.COIN.PlusAndSave (-value);
				return true;
			} else {
				TW.I.AddTWNoMoney ();
				return false;
			}
			
		} else if (MONEY == Money.GEM) {
			if (PlayerInfo2.GEM.Get () >= value) {
				PlayerInfo2.GEM.PlusAndSave (-value);
				return true;
			} else {
				TW.I.AddTWNoMoney ();
				return false;
			}
		} else
			return false;
	
	}

	public static void OnJustUpdateCoinorGem ()
	{
		Debug.Log (PlayerInfo2.COIN.Get () + " " + PlayerInfo2.GEM.Get ());
	}
}
