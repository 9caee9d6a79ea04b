/// <summary>
/// Whether the game's music plays.
/// </summary>
public static class Music
{
    public static bool Volume = true;
}
