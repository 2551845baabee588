using UnityEngine;

public class t2 : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape loads the scene named NoCodingExample by its string name.
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel ("NoCodingExample");
	}
}
