/*
 * Holds the prefab names for a world's destroy effects; the bomb effect starts from a
 * default-world prefab, and effectDestroy stays empty until a world's setEffects assigns it.
 */
using UnityEngine;

public class BWEffects
{
    public string effectBombDestroy = string.Empty;

    public string effectDestroy = string.Empty;

    public BWEffects()
    {
        effectBombDestroy = R_Prefab.Worlds_DefaultWorld_Effects_Prefab_destroy_bomb;
    }

    /// <summary>
    /// Throws a UnityException if either prefab name is still empty.
    /// </summary>
    public void validate()
    {
        if (effectBombDestroy == string.Empty)
        {
            throw new UnityException("Не присвоен эффект взрыва бомбы");
        }

        if (effectDestroy == string.Empty)
        {
            throw new UnityException("Не присвоен эффект взрыва объекта");
        }
    }
}
