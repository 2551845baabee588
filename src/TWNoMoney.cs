using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Out-of-coins panel. Each button only hands off to TI.
/// </summary>
public class TWNoMoney : TWBoard
{

	// Use this for initialization
	void Start ()
	{
		InitTWBoard ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClickFreeGem ()
	{
		TI.TryToShowFreeGem ();
	}

	public void OnClickWatchVideo ()
	{
		TI.TryToShowVideoAds ();
	}

	public void OnClickBuyo ()
	{
		TI.TryTobuyGem ();
	}
}
