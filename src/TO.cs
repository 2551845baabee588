using UnityEngine;

public class TO {
	/// <summary>
	/// Screen pixels to the 1280 x 720 canvas, whose origin is its centre.
	/// </summary>
	public static Vector3 Pixel2OCanvas (Vector3 pixel) {
		pixel.x = pixel.x * 1280f / Screen.width - 640f;
		pixel.y = pixel.y * 720f / Screen.height - 360f;
		return pixel;
	}
}
