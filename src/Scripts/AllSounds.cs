/*
 * Loads an AudioClip from Resources by path, throwing UnityException when no clip exists there.
 */
using UnityEngine;

public class AllSounds
{
    public static AudioClip get(string pPath)
    {
        AudioClip sound = Resources.Load<AudioClip>(pPath);
        if (sound == null)
        {
            throw new UnityException("Не найдена музыка(звук) = " + pPath);
        }
        return sound;
    }
}
