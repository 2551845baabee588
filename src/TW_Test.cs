using UnityEngine;

public class TW_Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Test script that opens a leaderboard with 3 once on start.
		TW.I.AddLeaderBoard(3);
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once per press, so each Space adds one free-gem board.
		if (Input.GetKeyDown(KeyCode.Space)) {
			TW.I.AddFreeGem();
		}


	}
}
