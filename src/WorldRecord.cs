/// <summary>
/// The scores of one world's levels.
/// </summary>
public class WorldRecord
{
    private readonly LevelScore[] _Levels;

    public WorldRecord(int levels)
    {
        _Levels = new LevelScore[levels];
        for (int i = 0; i < levels; ++i)
            _Levels[i] = new LevelScore();
    }

    public LevelScore this[int level]
    {
        get { return _Levels[level]; }
    }
}
