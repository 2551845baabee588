using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the toast's text; nothing here shows or hides it.
/// </summary>
public class Toast_Simple : MonoBehaviour {

	public Text TEXT;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
