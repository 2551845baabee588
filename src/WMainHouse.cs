using UnityEngine;

public class WMainHouse : TWBoard
{
	
	/// <summary>
	/// Board setup happens in Start; this board adds nothing else.
	/// </summary>
	void Start ()
	{
		InitTWBoard ();
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
