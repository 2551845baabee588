using UnityEngine;

public class resizeScreen : MonoBehaviour
{
	public GameObject mainPanel;

	// Use this for initialization
	void Start ()
	{
		Vector3 newScale = mainPanel.transform.localScale;
		// Scales width by the aspect ratio relative to 16:9, so 4:3 gives 0.75 and 16:9 gives 1.
		newScale.x = (1 - (16.0f/9 - (float)Screen.width/Screen.height)/(16.0f/9))*1;

		mainPanel.transform.localScale = newScale;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
