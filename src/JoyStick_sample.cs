using UnityEngine;
using UnityEngine.UI;

public class JoyStick_sample : MonoBehaviour {

    public Text t0;
    public Text t1;
    public Text t2;

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame from TJoyStick's static readings. All three Text fields must be
        // assigned in the Inspector.
        t0.text = "Vector: " + TJoyStick.OUTPUT_POS;
        t1.text = "4 WAY : " + TJoyStick.Get4Way();
        t2.text = "8 WAY : " + TJoyStick.Get8Way();
    }
}
