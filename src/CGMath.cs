/*
 * Shared math helpers: degree/radian conversion, a random float, tolerant float comparison, linear
 * interpolation and a vector from length and angle.
 */
using System;
using UnityEngine;

public class CGMath
{
	public CGMath()
	{
	}

	/// <summary>
	/// The tolerance used by EqualsF. It is a public, non-readonly static field, so changing it
	/// changes every comparison.
	/// </summary>
	public static float cEps2 = 0.01f;

	public static float DegToRad(float Degrees)
	{
		return Degrees * ((float)Math.PI / 180.0f);
	}

	public static float RadToDeg(float Radians)
	{
		return Radians * (180.0f / (float)Math.PI);
	}

	/// <summary>
	/// One shared generator for all callers; NextDouble returns values in [0, 1).
	/// </summary>
	private static System.Random rnd =	new System.Random();

	public static float random()
	{
		return (float)rnd.NextDouble();
	}

	public static bool EqualsF(float a, float b)
	{
		return Math.Abs(a - b) < cEps2;
	}

	/// <summary>
	/// k=0 gives a and k=1 gives b; for example a=10, b=20, k=0.25 gives 12.5. k outside 0..1
	/// extrapolates.
	/// </summary>
	public static float PercentVal(float a, float b, float k)
	{			
		return a + (b - a) * k;
	}

	/// <summary>
	/// Angle is in radians.
	/// </summary>
	public static Vector2 V2Offset(float Offset, float Angle)
	{
		return new Vector2()
		{
			x = Offset * (float)Math.Cos(Angle),
			y = Offset * (float)Math.Sin(Angle)
		};
	}
}
