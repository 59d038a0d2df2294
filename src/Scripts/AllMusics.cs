/*
 * Music clips load exactly like sounds, through the sound loader.
 */
using UnityEngine;

public class AllMusics
{
    public static AudioClip get(string pPath)
    {
        return AllSounds.get(pPath);
    }
}
