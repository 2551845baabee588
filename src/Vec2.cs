/*
 * Integer grid coordinate with row R and column C, plus copying, arithmetic, equality and a
 * Chebyshev distance.
 */
using UnityEngine;

public class Vec2 {
	public int R;
	public int C;

	private static int r, c;

	public Vec2() {
		R = 0;
		C = 0;
	}

	public Vec2(int r, int c) {
		R = r;
		C = c;
	}

	/// <summary>
	/// Vector2 y becomes the row and x the column, truncated toward zero.
	/// </summary>
	public Vec2(Vector2 vec) {
		R = (int) vec.y;
		C = (int) vec.x;
	}

	public Vec2(Vec2 vec) {
		R = vec.R;
		C = vec.C;
	}

	public void CopyFrom(Vec2 vec) {
		R = vec.R;
		C = vec.C;
	}

    // Function to calculate distance
    public static int FastDistance(Vec2 v1, Vec2 v2)
    {
		// The result is the larger axis gap, e.g. (1,2) to (4,3) gives 3.
		r = Mathf.Abs(v1.R - v2.R);
		c = Mathf.Abs(v1.C - v2.C);

        if (r > c) {
            return r;
        }
        else {
            return c;
        }
    }

	public string Print() {
		return "(" + R + "," + C + ")";
	}

	public static Vec2 operator+(Vec2 c1, Vec2 c2) {
		return new Vec2(c1.R + c2.R, c1.C + c2.C);
	}

	public static Vec2 operator-(Vec2 c1, Vec2 c2) {
		return new Vec2(c1.R - c2.R, c1.C - c2.C);
	}

	/// <summary>
	/// True only when both row and column match.
	/// </summary>
	public bool Bang(Vec2 t) {
		if (R != t.R) return false;
		if (C != t.C) return false;

		return true;
	}
}
