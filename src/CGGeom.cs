/*
 * 2D geometry helpers: distances between points, the angle of a direction normalized to [0, 2π),
 * and a point offset by a distance along an angle in radians or degrees.
 */
using System;
using UnityEngine;

public class CGGeom
{
	public CGGeom()
	{
	}

	public static float P2DDistance(float P1X, float P1Y, float P2X, float P2Y)
	{
		float xx = P1X - P2X;
		float yy = P1Y - P2Y;

		return (float)Math.Sqrt(xx * xx + yy * yy);
	}

	public static float P2DDistance(Vector2 V1, Vector2 V2)
	{
		return P2DDistance(V1.x, V1.y, V2.x, V2.y);
	}

	public static float P2DDistance(Vector2 V)
	{
		return P2DDistance(0, 0, V.x, V.y);
	}

	/// <summary>
	/// Atan2 gives (-π, π]; negative results are shifted by 2π. Example: from (0,0) to (0,-1) gives
	/// -π/2, returned as 3π/2.
	/// </summary>
	public static float P2DAtan(Vector2 P1, Vector2 P2)
	{
		float lResult = (float)Math.Atan2(P2.y - P1.y, P2.x - P1.x);

		if (lResult < 0)
			lResult = (float)Math.PI * 2 + lResult;

		return lResult;
	}

	public static float P2DAtan(Vector2 P)
	{
		return P2DAtan(Vector2.zero, P);
	}

	/// <summary>
	/// Angle is in radians. Example: offset 2 at π/2 from (1,1) gives about (1,3).
	/// </summary>
	public static void P2DOffsetF(Vector2 P, float Offset, float Angle, out Vector2 outVector)
	{
		outVector.x = (float)(P.x + Offset * Math.Cos(Angle));
		outVector.y = (float)(P.y + Offset * Math.Sin(Angle));
	}

	public static void P2DOffsetF(float Offset, float Angle, out Vector2 outVector)
	{
		CGGeom.P2DOffsetF(Vector2.zero, Offset, Angle, out outVector);
	}

	/// <summary>
	/// Converts degrees through CGMath.DegToRad before offsetting.
	/// </summary>
	public static void P2DOffsetDeg(Vector2 P, float Offset, float Angle, out Vector2 outVector)
	{
		CGGeom.P2DOffsetF(P, Offset, CGMath.DegToRad(Angle), out outVector);
	}

	public static void P2DOffsetDeg(float Offset, float Angle, out Vector2 outVector)
	{
		CGGeom.P2DOffsetF(Offset, CGMath.DegToRad(Angle), out outVector);
	}
}
