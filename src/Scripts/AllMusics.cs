using UnityEngine;

public class AllMusics
{
    public static AudioClip get(string pPath)
    {
        AudioClip music = AllSounds.get(pPath);
        return music;
    }
}
