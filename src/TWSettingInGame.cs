using UnityEngine;

public class TWSettingInGame : TWBoard
{

	// Use this for initialization
	void Start ()
	{
		InitTWBoard ();
		// Pause is set on open, and each exit clears it first.
		GamePlay.IS_PAUSE = true;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnClickMainMenu ()
	{
		// IS_PAUSE is static, so it is cleared here or the next scene would start paused.
		GamePlay.IS_PAUSE = false;

		Application.LoadLevel ("MainMenu");

	}

	public void OnCLickXXX ()
	{
		GamePlay.IS_PAUSE = false;
		ClickX ();
	}
}
