/*
 * Builds Unity colors from 0–255 channel integers or from a hex string by dividing each channel by
 * 255.
 */
using UnityEngine;

public static class CGColorUtils
{
	public static Color Color255(int r, int g, int b, int a)
	{
		// Each channel maps 0..255 onto 0..1, so (255, 128, 0, 255) becomes roughly (1, 0.502, 0,
		// 1); values outside 0..255 are passed through unclamped.
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	public static Color Color255(int r, int g, int b)
	{
		return Color255(r, g, b, 255);
	}

	/// <summary>
	/// Reads only the first six characters as RRGGBB hex pairs, so "FF8000" gives (1, 0.502, 0)
	/// with alpha 1. A leading '#' or a string shorter than six characters makes Substring or
	/// int.Parse throw.
	/// </summary>
	public static Color ColorHEX(string AHex)
	{
		int r = int.Parse(AHex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
		int g = int.Parse(AHex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
		int b = int.Parse(AHex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);

		return new Color(r / 255f, g / 255f, b / 255f);
	}
}
