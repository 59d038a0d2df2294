/*
 * Loads a Resources Sprite by path; a missing sprite throws UnityException.
 */
using UnityEngine;

public class AllTextures
{
	public static Sprite get(string pPath)
	{
		Sprite sprite = Resources.Load<Sprite>(pPath);
		if(sprite == null)
		{
			throw new UnityException("Не найдена текстура = " + pPath);
		}
		return sprite;
	}
}
