using UnityEngine;

public class tadmob : MonoBehaviour {

		public static float time = -60;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void Trytoaddfullads()
	{
	}

}
