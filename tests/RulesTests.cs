/*
 * Checks the rules the menu tests rest on, without a menu host: build indices of level scenes, the
 * Transition's end callback, profile unlocking, bonus lookup and reset, and the language cycle.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the menu's jobs rest on.
/// </summary>
public class RulesTests
{
    [Fact]
    public void BuildIndexCountsTheMenuThenEveryLevelWorldByWorld()
    {
        // The menu takes build index 0, Cave's first level is 1, and Dungeon's first is 16,
        // fifteen places later.
        Assert.Equal(1,  SceneNavigation.GetBuildLevelIndex(WorldType.Cave, 0));
        Assert.Equal(16, SceneNavigation.GetBuildLevelIndex(WorldType.Dungeon, 0));
        Assert.Equal(42, SceneNavigation.GetBuildLevelIndex(WorldType.Bonus, 11));
    }

    [Fact]
    public void TransitionCallsOnEndedOnceWhenItsFadeEnds()
    {
        Transition transition = (Transition)new GameObject("Fade").AddComponent(typeof(Transition));
        int calls = 0;
        transition.Show();
        // OnEnded is set after Show and hides the transition itself, which keeps later frames from
        // calling it again.
        transition.OnEnded = () => { calls++; transition.Hide(); };

        Time.deltaTime = 0.1f;
        for (int frame = 0; frame < 4; ++frame)
            transition.gameObject.SendMessage("Update");
        // At 0.1 seconds a frame, 0.4 seconds is too soon for the fade to end; after 2.4 seconds
        // in all it has ended exactly once.
        Assert.Equal(0, calls);

        for (int frame = 0; frame < 20; ++frame)
            transition.gameObject.SendMessage("Update");
        Assert.Equal(1, calls);
    }

    [Fact]
    public void ProfileUnlocksFindsItemsAndResets()
    {
        Profile profile = new Profile("Ann");
        profile.SelectedWorld = WorldType.Dungeon;
        // UnlockFirstLevel touches only the selected world, raising its first level from -1 to 0
        // stars, and a second call leaves a level already scored at 3.
        profile.UnlockFirstLevel();
        Assert.Equal(0,  profile.Table[(int)WorldType.Dungeon][0].Stars);
        Assert.Equal(-1, profile.Table[(int)WorldType.Dungeon][1].Stars);
        Assert.Equal(-1, profile.Table[(int)WorldType.Cave][0].Stars);

        profile.Table[(int)WorldType.Dungeon][0].Stars = 3;
        profile.UnlockFirstLevel();
        Assert.Equal(3, profile.Table[(int)WorldType.Dungeon][0].Stars);

        BonusType item = LevelDescription.Get(WorldType.Dungeon, 4).Bonus;
        // HasBonus follows the level whose description carries that bonus type, so setting Dungeon
        // level 4's flag makes it true.
        Assert.False(profile.HasBonus(item));
        profile.Table[(int)WorldType.Dungeon][4].Bonus = true;
        Assert.True(profile.HasBonus(item));
        Assert.False(profile.HasBonus(LevelDescription.Get(WorldType.Dungeon, 5).Bonus));

        profile.LastPlayedLevel = 4;
        // ResetGameProgress clears bonus flags and sets stars and LastPlayedLevel back to -1.
        profile.ResetGameProgress();
        Assert.False(profile.HasBonus(item));
        Assert.Equal(-1, profile.Table[(int)WorldType.Dungeon][0].Stars);
        Assert.Equal(-1, profile.LastPlayedLevel);
    }

    [Fact]
    public void LanguagesCycleWithTheirLogos()
    {
        string language = Strings.Get(StringName.LanguageName);
        string logo = Strings.GetLogoName();
        // One step changes both the language name and the logo, and two steps return to the
        // starting pair.
        Strings.SelectNextLanguage();
        Assert.NotEqual(language, Strings.Get(StringName.LanguageName));
        Assert.NotEqual(logo, Strings.GetLogoName());
        Strings.SelectNextLanguage();
        Assert.Equal(language, Strings.Get(StringName.LanguageName));
        Assert.Equal(logo, Strings.GetLogoName());
    }
}
