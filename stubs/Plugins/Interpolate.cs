// Stand-in for the Interpolate plug-in: easing functions and an easing animation stepped by Time.deltaTime.
using System.Collections;
using UnityEngine;

public static class Interpolate
{
	public enum EaseType
	{
		EaseInQuad,
		EaseOutQuad
	}

	// the value at elapsedTime of a move from start by distance that lasts duration
	public delegate float Function(float start, float distance, float elapsedTime, float duration);

	public static Function Ease(EaseType type)
	{
		if (type == EaseType.EaseInQuad)
		{
			return EaseInQuad;
		}
		return EaseOutQuad;
	}

	// each MoveNext adds Time.deltaTime to the elapsed time; Current is the eased point, and end once the time is over
	public static IEnumerator NewEase(Function ease, Vector3 start, Vector3 end, float duration)
	{
		for (float elapsed = Time.deltaTime; elapsed < duration; elapsed += Time.deltaTime)
		{
			yield return new Vector3(
				ease(start.x, end.x - start.x, elapsed, duration),
				ease(start.y, end.y - start.y, elapsed, duration),
				ease(start.z, end.z - start.z, elapsed, duration));
		}
		yield return end;
	}

	private static float EaseInQuad(float start, float distance, float elapsedTime, float duration)
	{
		float t = elapsedTime / duration;
		return start + distance * t * t;
	}

	private static float EaseOutQuad(float start, float distance, float elapsedTime, float duration)
	{
		float t = elapsedTime / duration;
		return start + distance * t * (2 - t);
	}
}
