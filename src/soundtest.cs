using UnityEngine;
public class soundtest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		float a=0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
