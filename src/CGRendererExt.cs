/*
 * Copies a renderer's world-space bounds into a CGRect, either into a caller-supplied one or into
 * a newly created one.
 */
using UnityEngine;

public static class CGRendererExt
{
	public static void BoundsObjNotAlloc(this Renderer pObj, CGRect result)
	{
		result.set(pObj.bounds);
	}

	public static CGRect BoundsObjAlloc(this Renderer pObj)
	{
		CGRect lResult = new CGRect();

		pObj.BoundsObjNotAlloc(lResult);

		return lResult;
	}
}
