using UnityEngine;

/// <summary>
/// On-screen stick. Its transform.position is its centre in screen pixels; a press that begins
/// within radius of it holds the stick until the button is released.
/// </summary>
public class TJoyStick : MonoBehaviour {
	public static bool is_not_hold = true;
	public static bool IS_USING_TJOYSTICK;
	public static Vector2 OUTPUT_POS;

	public float radius = 100f;

	// Update is called once per frame
	void Update () {
		Vector2 pos = (Input.mousePosition - transform.position) / radius;
		if (Input.GetMouseButtonDown (0) && Vector2.SqrMagnitude (pos) <= 1f)
			is_not_hold = false;

		if (Input.GetMouseButton (0) && !is_not_hold) {
			OUTPUT_POS = Vector2.ClampMagnitude (pos, 1f);
			// Same dead zone as TControl, which stops the hero below a squared length of 0.05.
			IS_USING_TJOYSTICK = Vector2.SqrMagnitude (OUTPUT_POS) >= 0.05f;
		} else {
			is_not_hold = true;
			IS_USING_TJOYSTICK = false;
			OUTPUT_POS = Vector2.zero;
		}
	}

	/// <summary>
	/// The stronger direction; a tie goes to the one first in TJoyStick4Way.
	/// </summary>
	public static TJoyStick4Way Get4Way () {
		if (!IS_USING_TJOYSTICK)
			return TJoyStick4Way.NORMAL;
		float[] v = { OUTPUT_POS.y, OUTPUT_POS.x, -OUTPUT_POS.y, -OUTPUT_POS.x }; // UP, RIGHT, DOWN, LEFT
		int best = 0;
		for (int i = 1; i < 4; i++) {
			if (v [i] > v [best])
				best = i;
		}
		return (TJoyStick4Way)best;
	}

	/// <summary>
	/// The nearest of the eight 45 degree directions, numbered from LEFT = 0 counter-clockwise.
	/// </summary>
	public static TJoyStick8Way Get8Way () {
		if (!IS_USING_TJOYSTICK)
			return TJoyStick8Way.NORMAL;
		// The angle in eighths of a turn runs from -4 (LEFT) to 4 (LEFT again); RIGHT is 0.
		int eighths = (int)System.Math.Round (System.Math.Atan2 (OUTPUT_POS.y, OUTPUT_POS.x) * 4 / System.Math.PI);
		return (TJoyStick8Way)((eighths + 4) % 8);
	}
}
