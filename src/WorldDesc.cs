public enum WorldType
{
    Cave,
    Dungeon,
    Bonus
}

/// <summary>
/// How many levels each world has, indexed by (int)WorldType.
/// </summary>
public static class WorldDesc
{
    public static readonly int[] LevelsPerWorld = { 15, 15, 12 };
}
