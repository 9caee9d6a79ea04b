public enum BonusType
{
    Skull, Bone, Candle, Lantern, Key, Lock,
    Coin, Ring, Crown, Goblet, Amulet, Gem,
    Scroll, Book, Potion, Feather, Mushroom, Spider,
    Bat, Rat, Snake, Shell, Crystal, Fossil,
    Sword, Shield, Helmet, Axe, Bow, Arrow,
    Map, Compass, Hourglass, Bell, Mask, Chest,
    Length
}

/// <summary>
/// What a level holds: the collection item hidden in it.
/// </summary>
public class LevelDescription
{
    public BonusType Bonus;

    /// <summary>
    /// The items are handed out to the levels in build order, starting again after the last one.
    /// </summary>
    public static LevelDescription Get(WorldType world, int level)
    {
        LevelDescription description = new LevelDescription();
        description.Bonus = (BonusType)((SceneNavigation.GetBuildLevelIndex(world, level) - 1) % (int)BonusType.Length);
        return description;
    }
}
