/*
 * Scale factors that fit an object of a given size into a zone.
 */
using System;
using System.Linq;
using UnityEngine;

public class CGScaleUtils
{
	public CGScaleUtils()
	{
	}

	/// <summary>
	/// Takes the smaller axis ratio so the whole object fits. Example: zone 100×50 and object 20×20
	/// give kW 5 and kH 2.5, so 2.5 is returned.
	/// </summary>
	public static float getZoomKoef(float zoneW, float zoneH, float objW, float objH)
	{
		float kW = zoneW / objW;
		float kH = zoneH / objH;

		return Math.Min(kW, kH);
	}

	public static float getZoomKoefW(float zoneW, float objW)
	{
		return zoneW / objW;
	}

	public static float getZoomKoefH(float zoneH, float objH)
	{
		return zoneH / objH;
	}
}
