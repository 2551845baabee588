/*
 * A purchase confirmation board: Init shows only the icon for CURRENTCY_TYPE, and OnclickOK
 * deducts value from that PlayerInfo2 balance, runs onyes and removes the board, or else asks
 * whether to get more currency.
 */
using UnityEngine;
using UnityEngine.UI;

public class WBuy : TWBoard
{
	public CURRENTCY_Type CURRENTCY_TYPE;
	public Text VALUE;
	public Text MESSAGE;
	public Image[] ICONS;
	public int value;
	void Start ()
	{
		InitTWBoard ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	public void Init ()
	{
		foreach (Image im in ICONS)
			im.gameObject.SetActive (false);
		// ICONS is indexed by the currency enum, so COIN uses element 0 and GEM element 1; the
		// array needs at least two entries.
		ICONS [(int)CURRENTCY_TYPE].gameObject.SetActive (true);
	}
	public void OnclickOK ()
	{
		switch (CURRENTCY_TYPE) {
		case CURRENTCY_Type.COIN:
			if (value <= PlayerInfo2.COIN.Get ()) {
				PlayerInfo2.COIN.PlusAndSave (-value);
				// The deduction is saved before onyes runs and before the board is deleted.
				onyes ();
				DeleteMe ();
			} else {
				OnNotHaveEnough0 ();
			}
			break;
		case CURRENTCY_Type.GEM:
			if (value <= PlayerInfo2.GEM.Get ()) {
				PlayerInfo2.GEM.PlusAndSave (-value);
				onyes ();
				DeleteMe ();
			} else {
				OnNotHaveEnough1 ();
			}
			break;
		}
		
	}
	public void OnNotHaveEnough0 ()
	{
		TW.I.AddWarningYN (string.Empty, "Not enough COIN, Do you want to get more free COIN?", () => {
			// On yes, the coin prompt also opens the free gem window; the second callback is null.
			ongetmoregem (); }, null);
		
	}
	public void OnNotHaveEnough1 ()
	{
		TW.I.AddWarningYN (string.Empty, "Not enough COIN, Do you want to get more free GEM?", () => {
			ongetmoregem (); }, null);
		
	}
	void ongetmoregem ()
	{
		TW.I.AddFreeGem ();
	}
	
}
