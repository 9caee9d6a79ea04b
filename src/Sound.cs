using UnityEngine;

public enum SoundName
{
    Click
}

/// <summary>
/// The menu's sound effects, played through the engine while the sound is on.
/// </summary>
public static class Sound
{
    public static bool Volume = true;

    public static void Play(SoundName name)
    {
        if (Volume)
        {
            AudioClip clip = new AudioClip();
            clip.name = name.ToString();
            AudioSource.PlayClipAtPoint(clip, new Vector3());
        }
    }
}
