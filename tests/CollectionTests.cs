/*
 * Drives the bonus collection dialog through MenuHost commands and checks the described screen. It
 * covers paging across four pages, locked bonus levels, buying their unlock through the store, and
 * the unlock lasting after the dialog is left and reopened.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The bonus collection, reached by choosing Bonus in the world selection.
/// </summary>
public class CollectionTests : MenuTest
{
    [Fact]
    public void CollectionShowsItemsAndBonusLevelsAndSellsTheirUnlock()
    {
        Start("Ann");
        Profiles.Active.Table[(int)WorldType.Bonus][0].Stars = 3;
        Profiles.Active.Table[(int)WorldType.Cave][1].Bonus = true;
        Run("MainMenuDlg OnPlay");
        string screen = Run("SelectWorldDlg OnBonus");
        // The stars and bonus flag set above feed the first page's items and level button, while
        // the second shelf's level stays disabled until the unlock is bought.
        Assert.Contains("Page_1/Shelf_1/BigItem_1: sprite animation 1 frame 0", screen);
        Assert.Contains("Page_1/Shelf_1/BigItem_2: sprite animation 0 frame 1", screen);
        Assert.Contains("Page_1/Shelf_1/LevelBtn/Stars: sprite animation 0 frame 3", screen);
        Assert.Contains("Page_1/Shelf_2/LevelBtn/Btn: button OnLevel_2 disabled", screen);
        Assert.Contains("PrevBtn: button OnPrev disabled", screen);
        Assert.Contains("BuyBtn: button OnBuy", screen);

        screen = Run("CollectionDlg OnNext");
        Assert.Contains("ScrollList: list at item 1", screen);
        Assert.Contains("Dot_2: sprite animation 0 frame 0", screen);
        // The trailing newline ends the match where a disabled button would carry its suffix, so
        // this checks that PrevBtn is now enabled.
        Assert.Contains("PrevBtn: button OnPrev\n", screen);
        Run("CollectionDlg OnNext");
        // Three OnNext steps reach item 3, Page_4's place in the list, where NextBtn turns
        // disabled.
        Assert.Contains("NextBtn: button OnNext disabled", Run("CollectionDlg OnNext"));
        Assert.Contains("ScrollList: list at item 2", Run("CollectionDlg OnPrev"));

        // Before StoreKit.PaysForTests is set, OnBuy leaves level 12 locked and the store logs the
        // failed payment.
        Assert.Contains("Page_4/Shelf_3/LevelBtn/Btn: button OnLevel_12 disabled", Run("CollectionDlg OnBuy"));
        Assert.Contains("Store: UnlockBonusLevels not paid", Output.ToString());

        StoreKit.PaysForTests = true;
        screen = Run("CollectionDlg OnBuy");
        Assert.Contains("Page_4/Shelf_3/LevelBtn/Btn: button OnLevel_12\n", screen);
        Assert.DoesNotContain("BuyBtn", screen);

        Assert.Contains("[SelectWorldDlg]", Run("CollectionDlg OnBack"));
        screen = Run("SelectWorldDlg OnBonus");
        Assert.Contains("Page_4/Shelf_3/LevelBtn/Btn: button OnLevel_12\n", screen);
        Assert.DoesNotContain("BuyBtn", screen);
        Run("CollectionDlg OnLevel_12");
        // Button 12 is the twelfth bonus level, index 11, whose build index RulesTests pins at 42.
        Assert.Equal(42, Application.loadedLevel);
    }
}
