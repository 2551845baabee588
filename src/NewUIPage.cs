using UnityEngine;

public class NewUIPage : MonoBehaviour {
	// Where the pointer was last pressed, in screen pixels.
	public static Vector3 mouse_old;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0))
			mouse_old = Input.mousePosition;
	}
}
