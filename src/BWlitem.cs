using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the text fields and image of one leaderboard row; it sets none of them itself.
/// </summary>
public class BWlitem : MonoBehaviour {

	public Text stt, name_, score;
	public Image image;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
