/// <summary>
/// Where each level stands among the build's scenes: scene 0 is the menu, then every level, world
/// by world.
/// </summary>
public static class SceneNavigation
{
    public static int GetBuildLevelIndex(WorldType world, int level)
    {
        int index = 1 + level;
        for (int i = 0; i < (int)world; ++i)
            index += WorldDesc.LevelsPerWorld[i];
        return index;
    }
}
