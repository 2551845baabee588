/*
 * Writes the coin and gem counts from PlayerInfo2 into two optional Text labels, once at Start and
 * again whenever OnUpdateInfo is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyUI : MonoBehaviour
{
	public Text TEXT_COIN;
	public Text TEXT_GEM;
	
	void Start ()
	{
		OnUpdateInfo();
	}
	
	void Update () 
	{
		
	}
	
	public void OnUpdateInfo()
	{
		if(TEXT_COIN != null)
		{
			TEXT_COIN.text = PlayerInfo2.COIN.Get().ToString();
		}
		
		if(TEXT_GEM != null)
		{
			TEXT_GEM.text = PlayerInfo2.GEM.Get().ToString();
		}
	}
}
