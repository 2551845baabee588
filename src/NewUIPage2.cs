using UnityEngine;

public class NewUIPage2 : MonoBehaviour {
	// Where the pointer was last pressed, in canvas space.
	public static Vector3 mouse_old;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0))
			mouse_old = TO.Pixel2OCanvas (Input.mousePosition);
	}
}
