/*
 * Each test starts the menu through MenuTest.Start, drives dialogs with Run commands or direct
 * calls, and checks the described screen, the console output and static state such as Profiles,
 * Options and Application. A screen string names every open dialog as "[Name]", so Contains and
 * DoesNotContain on those tags tell which dialogs are open after a step.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the menu, through the host's scene and MenuAPI.
/// </summary>
public class DialogTests : MenuTest
{
    [Fact]
    public void MainMenuWelcomesThePlayerWithTheLanguagesLogo()
    {
        Start("Ann");
        string screen = Host.DescribeScreen();
        Assert.Contains("PlayerName: text \"Welcome, Ann\"", screen);
        Assert.Contains("Logo: image Logo_English.png 256x128", screen);
        // Starting with a player already added skips profile creation.
        Assert.DoesNotContain("[CreateProfileDlg]", screen);

        Run("MainMenuDlg OnOptions");
        Run("OptionsDlg OnLanguage");
        screen = Run("OptionsDlg OnBack");
        // One OnLanguage step from English gives Deutsch, and the logo's file and size change with
        // it once the main menu is shown again.
        Assert.Contains("Logo: image Logo_Deutsch.png 320x128", screen);
    }

    /// <summary>
    /// Each row names a main menu handler, the dialog tag expected afterwards, and whether the main
    /// menu is still described beside it; leaderboard and achievements open no dialog of their own.
    /// </summary>
    [Theory]
    [InlineData("OnPlay", "[SelectWorldDlg]", false)]
    [InlineData("OnOptions", "[OptionsDlg]", false)]
    [InlineData("OnMoreGames", "[MoreGamesDlg]", false)]
    [InlineData("OnQuit", "[QuitGameDlg]", true)]
    [InlineData("OnChangePlayer", "[ManageProfilesDlg]", true)]
    [InlineData("OnLeaderboard", "[MainMenuDlg]", true)]
    [InlineData("OnAchievements", "[MainMenuDlg]", true)]
    public void MainMenuButtonsClickAndOpenTheirDialogs(string handler, string dialog, bool overMainMenu)
    {
        Start("Ann");
        string screen = Run("MainMenuDlg " + handler);
        Assert.Contains(dialog, screen);
        Assert.Equal(overMainMenu, screen.Contains("[MainMenuDlg]"));
        // Every handler plays the click sound.
        Assert.Contains("Sound played: Click", Output.ToString());
    }

    [Fact]
    public void PlayersAreCreatedByNameAndChanged()
    {
        Start();
        Assert.Contains("[CreateProfileDlg]", Host.DescribeScreen());
        // OK with no name typed keeps the dialog open and adds no profile.
        Assert.Contains("[CreateProfileDlg]", Run("CreateProfileDlg OnOK"));
        Assert.Equal(0, Profiles.Count);

        Run("type Ann");
        string screen = Run("CreateProfileDlg OnOK");
        Assert.DoesNotContain("[CreateProfileDlg]", screen);
        Assert.Contains("PlayerName: text \"Welcome, Ann\"", screen);

        Run("MainMenuDlg OnChangePlayer");
        Run("ManageProfilesDlg OnNew");
        Run("type Bob");
        screen = Run("CreateProfileDlg OnOK");
        // The profile list and the main menu both name Bob, so the new profile is shown and made
        // active.
        Assert.Contains("PlayerName: text \"Bob\"", screen);
        Assert.Contains("PlayerName: text \"Welcome, Bob\"", screen);

        // OnNext moves to Ann and makes her the active player as well.
        screen = Run("ManageProfilesDlg OnNext");
        Assert.Contains("PlayerName: text \"Ann\"", screen);
        Assert.Contains("PlayerName: text \"Welcome, Ann\"", screen);
        Assert.DoesNotContain("[ManageProfilesDlg]", Run("ManageProfilesDlg OnBack"));
    }

    [Fact]
    public void QuitAsksFirst()
    {
        Start("Ann");
        Run("MainMenuDlg OnQuit");
        Assert.DoesNotContain("[QuitGameDlg]", Run("QuitGameDlg OnCancel"));
        Assert.False(Application.isQuitting);

        Run("MainMenuDlg OnQuit");
        Run("QuitGameDlg OnOK");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void SettingsSwitchSoundMusicAndLanguage()
    {
        Start("Ann");
        Run("MainMenuDlg OnOptions");
        // Output is cleared before each toggle so only that toggle's click is looked for.
        Output.GetStringBuilder().Clear();
        Assert.Contains("SoundCaption: text \"Sound: off\"", Run("OptionsDlg OnSound"));
        Assert.Contains("Sound played: Click", Output.ToString());
        Output.GetStringBuilder().Clear();
        Assert.Contains("SoundCaption: text \"Sound: on\"", Run("OptionsDlg OnSound"));
        // The click plays when sound was on before the toggle and not when it was off, so it goes
        // out under the old setting.
        Assert.DoesNotContain("Sound played", Output.ToString());

        Assert.Contains("MusicCaption: text \"Music: off\"", Run("OptionsDlg OnMusic"));
        Assert.False(Music.Volume);

        string screen = Run("OptionsDlg OnLanguage");
        Assert.Contains("LanguageCaption: text \"Deutsch\"", screen);
        Assert.Contains("ResetCaption: text \"Spiel zurücksetzen\"", screen);
        // The language switch relabels captions already on screen, including the music caption
        // turned off just above.
        Assert.Contains("MusicCaption: text \"Musik: aus\"", screen);

        screen = Run("OptionsDlg OnBack");
        Assert.Contains("[MainMenuDlg]", screen);
        Assert.DoesNotContain("[OptionsDlg]", screen);
    }

    [Fact]
    public void CreditsShowTheirTextAndGoBackToSettings()
    {
        Start("Ann");
        Run("MainMenuDlg OnOptions");
        string screen = Run("OptionsDlg OnCredits");
        Assert.Contains("Credits: text \"" + Strings.Get(StringName.CreditsText) + "\"", screen);
        // Credits replace the options dialog rather than covering it, and OnBack brings the
        // options back.
        Assert.DoesNotContain("[OptionsDlg]", screen);

        screen = Run("CreditsDlg OnBack");
        Assert.Contains("[OptionsDlg]", screen);
        Assert.DoesNotContain("[CreditsDlg]", screen);
    }

    [Fact]
    public void MoreGamesAsksThePlugInOnlyOnline()
    {
        Start("Ann");
        Run("MainMenuDlg OnMoreGames");
        // While unreachable, neither button prints anything containing "shown"; once reachable,
        // each prints its own line.
        Application.internetReachability = NetworkReachability.NotReachable;
        Run("MoreGamesDlg OnMoreGames");
        Run("MoreGamesDlg OnSubscribe");
        Assert.DoesNotContain("shown", Output.ToString());

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Run("MoreGamesDlg OnMoreGames");
        Run("MoreGamesDlg OnSubscribe");
        Assert.Contains("More games shown", Output.ToString());
        Assert.Contains("Newsletter shown", Output.ToString());
        Assert.Contains("[MainMenuDlg]", Run("MoreGamesDlg OnBack"));
    }

    [Fact]
    public void ResetWipesTheActivePlayersProgressOnlyOnOK()
    {
        Start("Ann");
        LevelScore score = Profiles.Active.Table[(int)WorldType.Cave][0];
        score.Stars = 3;
        Run("MainMenuDlg OnOptions");
        string screen = Run("OptionsDlg OnReset");
        // OnReset reveals the dialog's panel behind a black transition.
        Assert.Contains("Panel: panel revealed", screen);
        Assert.Contains("BlackTransition: black", screen);

        // OnCancel is sent straight to the dialog so its active flag can be read before any frame
        // runs: the dialog closes only after Host.RunFrames, and the score is left alone.
        GameObject reset = GameObject.Find("MenuAPI/ResetGameDlg");
        reset.SendMessage("OnCancel");
        Assert.True(reset.active);
        Host.RunFrames();
        Assert.False(reset.active);
        Assert.Equal(3, score.Stars);

        Run("OptionsDlg OnReset");
        Assert.DoesNotContain("[ResetGameDlg]", Run("ResetGameDlg OnOK"));
        // OK resets the active profile, putting the cave's first level back to -1 stars.
        Assert.Equal(-1, Profiles.Active.Table[(int)WorldType.Cave][0].Stars);
    }

    [Fact]
    public void RateOpensThePageWindowed()
    {
        Start("Ann");
        // show Rate opens the dialog directly; cancel leaves Options.Rated false.
        Assert.Contains("Caption: text \"Rate the game\"", Run("show Rate"));
        Assert.DoesNotContain("[RateDlg]", Run("RateDlg OnCancel"));
        Assert.False(Options.Rated);

        Run("show Rate");
        Assert.DoesNotContain("[RateDlg]", Run("RateDlg OnOK"));
        Assert.True(Options.Rated);
        // OK sets Rated, and the output shows the windowed switch and an http page being opened.
        Assert.Contains("Windowed", Output.ToString());
        Assert.Contains("Page opened: http", Output.ToString());
    }

    [Fact]
    public void WorldSelectionOpensTheFreeWorldAndSendsDungeonToPurchase()
    {
        Start("Ann");
        Run("MainMenuDlg OnPlay");
        // Cave opens its levels and becomes the profile's selected world; Dungeon, without
        // Options.FullVersion, leads to the purchase dialog.
        Assert.Contains("[SelectLevelDlg]", Run("SelectWorldDlg OnCave"));
        Assert.Equal(WorldType.Cave, Profiles.Active.SelectedWorld);
        Run("SelectLevelDlg OnBack");
        Assert.Contains("[PurchaseDlg]", Run("SelectWorldDlg OnDungeon"));
        Assert.Contains("[SelectWorldDlg]", Run("PurchaseDlg OnCancel"));
        Assert.Contains("[MainMenuDlg]", Run("SelectWorldDlg OnBack"));
    }

    [Fact]
    public void PurchaseOpensTheDungeonOnlyOncePaid()
    {
        Start("Ann");
        Run("MainMenuDlg OnPlay");
        Run("SelectWorldDlg OnDungeon");
        string screen = Run("PurchaseDlg OnOK");
        // An unpaid OK still closes the purchase dialog, logs the failed payment and leaves
        // Dungeon locked, so reopening Dungeon shows the purchase dialog again for the paid
        // attempt below.
        Assert.Contains("[SelectWorldDlg]", screen);
        Assert.DoesNotContain("[PurchaseDlg]", screen);
        Assert.Contains("Store: FullVersion not paid", Output.ToString());
        Assert.Contains("[PurchaseDlg]", Run("SelectWorldDlg OnDungeon"));

        StoreKit.PaysForTests = true;
        Run("PurchaseDlg OnOK");
        Assert.True(Options.FullVersion);
        Assert.Contains("[SelectLevelDlg]", Run("SelectWorldDlg OnDungeon"));
    }

    [Fact]
    public void LevelSelectionShowsTheWorldsRecordAndLoadsOpenLevels()
    {
        Start("Ann");
        LevelScore score = Profiles.Active.Table[(int)WorldType.Dungeon][1];
        score.Stars = 2;
        score.Bonus = true;
        // Setting FullVersion directly skips the purchase, so Dungeon opens straight into level
        // selection.
        Options.FullVersion = true;
        Run("MainMenuDlg OnPlay");
        string screen = Run("SelectWorldDlg OnDungeon");
        Assert.Contains("Level_1/Btn: button OnLevel_1\n", screen);
        Assert.Contains("Level_2/Stars: sprite animation 0 frame 2", screen);
        Assert.Contains("Level_2/Item: sprite animation 0 frame 16", screen);
        // Level 3 was never scored, so its button is disabled and no stars are described for it.
        Assert.Contains("Level_3/Btn: button OnLevel_3 disabled", screen);
        Assert.DoesNotContain("Level_3/Stars", screen);

        Run("SelectLevelDlg OnLevel_3");
        // Clicking the disabled level loads nothing, so loadedLevel keeps the 0 set by Start.
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("[SelectWorldDlg]", Run("SelectLevelDlg OnBack"));
        Run("SelectWorldDlg OnDungeon");
        Run("SelectLevelDlg OnLevel_2");
        // Button 2 is Dungeon index 1: Dungeon's first level at 16, plus 1, gives 17.
        Assert.Equal(17, Application.loadedLevel);
    }

    [Fact]
    public void GameCompletedGoesToWorldSelection()
    {
        Start("Ann");
        // GameCompleted is shown directly, and its OK hands over to world selection.
        Assert.Contains("Message: text \"Congratulations! You have finished the game.\"", Run("show GameCompleted"));
        string screen = Run("GameCompletedDlg OnOK");
        Assert.Contains("[SelectWorldDlg]", screen);
        Assert.DoesNotContain("[GameCompletedDlg]", screen);
    }

    [Fact]
    public void MessageBoxClosesOnlyWhileItsButtonIsEnabled()
    {
        Start("Ann");
        Run("show MessageBox");
        MessageBoxDlg messageBox = (MessageBoxDlg)GameObject.Find("MenuAPI/MessageBoxDlg").GetComponent(typeof(MessageBoxDlg));
        // Setup takes either a StringName, resolved to the current language's text, or a plain
        // string that is shown as given.
        messageBox.Setup(StringName.Yes);
        Assert.Contains("Text: text \"Yes\"", Host.DescribeScreen());
        messageBox.Setup("Saving");
        Assert.Contains("Text: text \"Saving\"", Host.DescribeScreen());

        messageBox.ButtonEnable = false;
        // With ButtonEnable false, OnClick leaves the box open; once it is true, the same click
        // closes it.
        Assert.Contains("[MessageBoxDlg]", Run("MessageBoxDlg OnClick"));
        messageBox.ButtonEnable = true;
        Assert.DoesNotContain("[MessageBoxDlg]", Run("MessageBoxDlg OnClick"));
    }
}
