/*
 * String helpers: formatting seconds as minutes and seconds with optional milliseconds, prefix
 * matching against a list, and newline substitution.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class CGStringUtils
{
	/// <summary>
	/// Truncates rather than rounds. Seconds are padded to two digits and minutes are not, so 125.7
	/// gives "2:05".
	/// </summary>
	public static string getFormatTime(float pTime)
	{
		int lMinutes = (int)(pTime / 60);
		int lSeconds = (int)(pTime - lMinutes * 60);

		string lMStr = lMinutes.ToString();
		string lSStr = lSeconds.ToString();

		if (lSStr.Length == 1)
			lSStr = "0" + lSStr;

		return lMStr + ":" + lSStr;
	}

	public static string getFormatTimeMS(float pTime)
	{
		// Rounds to 3 decimals first so the millisecond part matches. Example: 65.4567 becomes
		// 65.457, which gives "1:05" plus ".457".
		pTime = (float)Math.Round(pTime, 3);
		string lResult = getFormatTime(pTime);

		float lMS = (pTime - (int)pTime) * 1000;
		string lMSStr = lMS.ToString("000");

		lResult = lResult + "." + lMSStr;

		return lResult;
	}

	/// <summary>
	/// Returns true on the first entry that val starts with; an empty list gives false.
	/// </summary>
	public static bool containsInArrayStartsWith(List<string> ignorePaths, string val)
	{
		for (int i = 0; i < ignorePaths.Count; ++i)
		{
			if (val.StartsWith(ignorePaths[i]))
				return true;
		}

		return false;
	}

	public static string ReplaceToNewLine(this string Self, string AFindText)
	{
		return Self.Replace(AFindText, Environment.NewLine);
	}

	public static string ReplaceNewLine(this string Self)
	{
		// Replaces the two-character text backslash-n, not an actual newline character, with the
		// platform newline.
		return Self.Replace(@"\n", Environment.NewLine);
	}
}
