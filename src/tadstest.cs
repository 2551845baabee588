using UnityEngine;

public class tadstest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Sample pop-ups are created at scene start, in this call order.
		TW.I.AddLeaderBoard(1);
		TW.I.AddWarning("퀘스트", "sdfsdfgsdfg dfg sdfg df", null);
		TW.I.AddWarningYN("퀘스트", "sdfsdfgsdfg dfg sdfg df", null, null);
		TW.I.AddWarningInput ("df", "dcvxcv", null, null);
		TW.AddLoading (null, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
