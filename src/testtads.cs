using UnityEngine;

public class testtads : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape also catches the Android back key. Each press swaps the test scene.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.loadedLevelName=="tads"){
				Application.LoadLevel("tads2");
			}
			else{
				Application.LoadLevel("tads");
			}
		}
	}
}
