using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hero selection board; each of its buttons toggles its own selection.
/// </summary>
public class TWHeroManager : TWBoard {
	public TWHeroManagerButton[] BUTTONS;

	// Use this for initialization
	void Start () {
	    InitTWBoard();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnClickOK() {
	}
}
