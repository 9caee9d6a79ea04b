using UnityEngine;

public enum ProductName
{
    UnlockBonusLevels,
    FullVersion
}

/// <summary>
/// What the player has bought or done, and the window mode.
/// </summary>
public static class Options
{
    public static bool UnlockBonusLevels;
    public static bool Rated;
    public static bool FullVersion;

    public static void GotoWindowedMode()
    {
        Screen.fullScreen = false;
    }
}
