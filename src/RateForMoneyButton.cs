/*
 * Asks the player to rate the game through a yes/no warning and, on yes, grants coins and
 * refreshes a MoneyUI on screen if there is one.
 */
using UnityEngine;

public class RateForMoneyButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Click()
	{
		TW.I.AddWarningYN("", "Please rate our game for supporting us!" , new TWBoard.yes(onclickyes), null);
	}

	private void onclickyes()
	{
		SuperInt rateReward = new SuperInt(80, "dkfxct56f");

		// Half of the current reward value is granted and also passed to SetAndSave, e.g. a value
		// of 80 gives 40 coins.
		int valueAdd = rateReward.Get() / 2;

		rateReward.SetAndSave(valueAdd);

		PlayerInfo2.COIN.PlusAndSave(valueAdd);
		TI.ClickRate();

		// FindObjectOfType returns null when the scene has no MoneyUI, and then the label refresh
		// is skipped.
		MoneyUI moneyInformation = FindObjectOfType<MoneyUI>();
		if(moneyInformation != null)
		{
			moneyInformation.OnUpdateInfo();
		}
	}
}
