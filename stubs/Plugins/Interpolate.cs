// Stand-in for the Interpolate plug-in: easing functions and an easing animation stepped by Time.deltaTime.
using System.Collections;
using UnityEngine;

public static class Interpolate
{
	public enum EaseType
	{
		Linear,
		EaseInQuad,
		EaseOutQuad
	}

	// the value at elapsedTime of a move from start by distance that lasts duration
	public delegate float Function(float start, float distance, float elapsedTime, float duration);

	public static Function Ease(EaseType type)
	{
		switch (type)
		{
			case EaseType.EaseInQuad: return EaseInQuad;
			case EaseType.EaseOutQuad: return EaseOutQuad;
			default: return Linear;
		}
	}

	// each MoveNext adds Time.deltaTime to the elapsed time; Current is the eased point, and end once the time is over
	public static IEnumerator NewEase(Function ease, Vector3 start, Vector3 end, float duration)
	{
		return new EaseAnimation(ease, start, end, duration);
	}

	private static float Linear(float start, float distance, float elapsedTime, float duration)
	{
		if (duration <= 0)
		{
			return start + distance;
		}
		return start + distance * (elapsedTime / duration);
	}

	private static float EaseInQuad(float start, float distance, float elapsedTime, float duration)
	{
		if (duration <= 0)
		{
			return start + distance;
		}
		float t = elapsedTime / duration;
		return start + distance * t * t;
	}

	private static float EaseOutQuad(float start, float distance, float elapsedTime, float duration)
	{
		if (duration <= 0)
		{
			return start + distance;
		}
		float t = elapsedTime / duration;
		return start + distance * t * (2 - t);
	}

	private class EaseAnimation : IEnumerator
	{
		private Function ease;
		private Vector3 start;
		private Vector3 end;
		private float duration;
		private float elapsed;
		private bool finished;
		private Vector3 current;

		public EaseAnimation(Function ease, Vector3 start, Vector3 end, float duration)
		{
			this.ease = ease;
			this.start = start;
			this.end = end;
			this.duration = duration;
			Reset();
		}

		public object Current
		{
			get
			{
				return current;
			}
		}

		// false once the end has been given; Current stays at the end
		public bool MoveNext()
		{
			if (finished)
			{
				return false;
			}
			elapsed += Time.deltaTime;
			if (elapsed >= duration)
			{
				elapsed = duration;
				current = end;
				finished = true;
				return true;
			}
			current = new Vector3(
				ease(start.x, end.x - start.x, elapsed, duration),
				ease(start.y, end.y - start.y, elapsed, duration),
				ease(start.z, end.z - start.z, elapsed, duration));
			return true;
		}

		public void Reset()
		{
			elapsed = 0;
			finished = false;
			current = start;
		}
	}
}
