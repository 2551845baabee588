using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plain warning board; all behaviour comes from TWBoard after InitTWBoard.
/// </summary>
public class TWWarning : TWBoard {



	// Use this for initialization
	void Start () {
		InitTWBoard();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
