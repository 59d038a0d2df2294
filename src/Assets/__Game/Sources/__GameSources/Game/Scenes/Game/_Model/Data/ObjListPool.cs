/*
 * Static pool of reusable BWObjList instances.
 */
using UnityEngine;

public class ObjListPool
{
    private static CGPool<BWObjList> POOL = new CGPool<BWObjList>(10, () =>
    {
        return new BWObjList();
    });

    public static BWObjList obtain()
    {
        BWObjList item = POOL.Obtain();
        // Cleared on obtain, because recycle puts lists back with their contents.
        item.Clear();

        return item;
    }

    public static void recycle(BWObjList item)
    {
        POOL.Recycle(item);
    }
}
