/// <summary>
/// One player's progress: a WorldRecord for each world, the selected world and the level last
/// played.
/// </summary>
public class Profile
{
    public string        Name;
    public WorldRecord[] Table;
    public WorldType     SelectedWorld;
    public WorldType     LastPlayedWorld;
    public int           LastPlayedLevel;

    public Profile(string name)
    {
        Name = name;
        ResetGameProgress();
    }

    public WorldRecord GetSelectedWorldRecord()
    {
        return Table[(int)SelectedWorld];
    }

    public void UnlockFirstLevel()
    {
        LevelScore first = GetSelectedWorldRecord()[0];
        if (first.Stars == -1)
            first.Stars = 0;
    }

    /// <summary>
    /// True when the item was found in a level that holds it.
    /// </summary>
    public bool HasBonus(BonusType bonus)
    {
        for (int world = 0; world < Table.Length; ++world)
            for (int level = 0; level < WorldDesc.LevelsPerWorld[world]; ++level)
                if (Table[world][level].Bonus && LevelDescription.Get((WorldType)world, level).Bonus == bonus)
                    return true;
        return false;
    }

    /// <summary>
    /// Locks every level, forgets every item found and the level last played.
    /// </summary>
    public void ResetGameProgress()
    {
        Table = new WorldRecord[WorldDesc.LevelsPerWorld.Length];
        for (int world = 0; world < Table.Length; ++world)
            Table[world] = new WorldRecord(WorldDesc.LevelsPerWorld[world]);
        LastPlayedLevel = -1;
    }
}
