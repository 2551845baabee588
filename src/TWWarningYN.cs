using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/no board that keeps the base ClickYES, unlike TWWarningInput.
/// </summary>
public class TWWarningYN : TWBoard {



	// Use this for initialization
	void Start () {
		InitTWBoard();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
