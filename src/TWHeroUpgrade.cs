using UnityEngine;
using UnityEngine.UI;

public class TWHeroUpgrade : TWBoard {
	public TWHeroUpgradeButton1[] BUTTONS;

	// Use this for initialization
	void Start () {
	    InitTWBoard();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// OK runs only ClickX from TWBoard.
	/// </summary>
	public void OnClickOK() {
		ClickX();
	}

}
