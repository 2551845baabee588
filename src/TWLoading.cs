using UnityEngine;

/// <summary>
/// Loading board; Start only runs the shared board setup.
/// </summary>
public class TWLoading : TWBoard {
	public float d_time = 0.1f;

	// Use this for initialization
	void Start () {
		InitTWBoard();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
