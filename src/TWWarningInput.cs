using UnityEngine;
using UnityEngine.UI;

public class TWWarningInput : TWBoard {

	public InputField input;

	// Use this for initialization
	void Start () {
		InitTWBoard();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Logs the typed text, then runs the yes callback; the text is not passed to it.
	/// </summary>
	public override void ClickYES () {
		Debug.Log(input.text);
		onyes.Invoke();
	}
}
