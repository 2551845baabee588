using UnityEngine;

public class test_superint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Manual check that logs the text for a negative value and then the stored int; it asserts
		// nothing.
		SuperIntEncryption s = new SuperIntEncryption(65666, "rt");
		Debug.Log(s.ToString(-9234296));
		Debug.Log(s.ToInt());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
