/*
 * Samples a cubic Bezier curve by arc length instead of by raw parameter. The constructor
 * precomputes polynomial coefficients and a cumulative length table. point maps a 0-to-1 distance
 * fraction to a curve parameter through that table, then evaluates the curve.
 */
using UnityEngine;

public class LTBezier
{
	public float length;
	private Vector3 a;
	private Vector3 aa;
	private Vector3 bb;
	private Vector3 cc;
	private float len;
	private float[] arcLengths;
	public LTBezier (Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision)
	{
		this.a = a;
		// The control points are rewritten as cubic, quadratic and linear coefficients of t, so
		// bezierPoint can evaluate the curve in Horner form.
		this.aa = -a + 3f * (b - c) + d;
		this.bb = 3f * (a + c) - 6f * b;
		this.cc = 3f * (b - a);
		// With precision 0.1, len is 10 and the table holds 11 cumulative chord lengths, at t = 0,
		// 0.1 and so on up to 1.
		this.len = 1f / precision;
		this.arcLengths = new float[(int)this.len + 1];
		this.arcLengths [0] = 0f;
		Vector3 previousPoint = a;
		float totalLength = 0f;
		for (int i = 1; i <= (int)this.len; i++) {
			Vector3 currentPoint = this.bezierPoint ((float)i * precision);
			totalLength += (previousPoint - currentPoint).magnitude;
			this.arcLengths [i] = totalLength;
			previousPoint = currentPoint;
		}
		this.length = totalLength;
	}
	private float map (float u)
	{
		float targetLength = u * this.arcLengths [(int)this.len];
		int low = 0;
		int high = (int)this.len;
		int index = 0;
		// Binary search for the first entry that is not below the target length.
		while (low < high) {
			index = low + ((int)((float)(high - low) / 2f) | 0);
			if (this.arcLengths [index] < targetLength) {
				low = index + 1;
			} else {
				high = index;
			}
		}
		if (this.arcLengths [index] > targetLength) {
			index--;
		}
		if (index < 0) {
			index = 0;
		}
		// Interpolates linearly between neighbouring entries: with index 4 and the target a
		// quarter of the way from arcLengths[4] to arcLengths[5], the result is 4.25 / 10 = 0.425.
		return ((float)index + (targetLength - this.arcLengths [index]) / (this.arcLengths [index + 1] - this.arcLengths [index])) / this.len;
	}
	private Vector3 bezierPoint (float t)
	{
		return ((this.aa * t + this.bb) * t + this.cc) * t + this.a;
	}
	public Vector3 point (float t)
	{
		return this.bezierPoint (this.map (t));
	}
}
