/*
 * Returns the BWButton on a GameObject, adding one when it is missing, and throws a UnityException
 * naming the object when it has no 2D collider; the overload taking a name first looks up the
 * named child.
 */
using UnityEngine;

static class BWGameObjectExt
{
    public static BWButton GetButtonBW(this GameObject pObj)
    {
        if(pObj.collider2D == null)
        {
            throw new UnityException("У кнопки [" + pObj.name + "] не задан [Collider2D]");
        }
        return pObj.FindOrCreateComp<BWButton>();
    }

    public static BWButton GetButtonBW(this GameObject pObj, string pName)
    {
        return pObj.GetObj(pName).GetButtonBW();
    }
}
