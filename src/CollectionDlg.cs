/*
 * Shows the bonus-world collection: a paged scroll list of level buttons and shelf item sprites,
 * with page dots, next/previous buttons and an unlock purchase. InitGUI looks up the widgets once
 * by scene path. Show then runs Setup, which draws each level's lock state, stars and collected
 * bonus from the active profile and scrolls to the remembered page. Next and previous disable
 * themselves until the scroll list reports a snap; OnItemSnapped then re-enables them, stores the
 * page and moves the dot highlight. The purchase handler is attached in Show and detached in Hide,
 * on a level pick, or once the unlock succeeds.
 */
using UnityEngine;
using BonusTableType = System.Collections.Generic.Dictionary<BonusType, int>;

public class CollectionDlg : Dialog
{
    /// <summary>
    /// Seconds a next/previous page scroll takes; Setup's jump to the remembered page passes 0
    /// instead, so it lands at once.
    /// </summary>
    private const float ScrollTime = 0.8f;

    public UIButton PrevBtn;
    public UIButton NextBtn;

    private int            _LoadLevel;
    private UIScrollList   _ScrollList;
    /// <summary>
    /// Shelf item sprites. Setup reads one per bonus type, and InitGUI fills them in page, shelf,
    /// item order.
    /// </summary>
    private PackedSprite[] _BigItems;
    private LevelButton[]  _Buttons;
    /// <summary>
    /// Four page indicators; their count also sets the last page index that SetupNextPrev checks.
    /// </summary>
    private PackedSprite[] _PageDots;
    private UIButton       _UnlockBtn;
    /// <summary>
    /// Zero-based page to reopen on; each snap writes it, and so does Setup from the last played
    /// bonus level.
    /// </summary>
    private int            _LastPage;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.Collection;
        InitGUI();
    }

    public override void Show()
    {
        base.Show();
        // Turns off the list's own input, so paging goes through the next/previous buttons.
        _ScrollList.controlIsEnabled = false;
        Setup();
        // Runs after Setup's scroll, to set the arrows for the page now in view.
        SetupNextPrev();

        // Subscribes and offers the unlock only while bonus levels are still locked, as Setup,
        // which ran above, left the flag.
        if (!Options.UnlockBonusLevels)
            StoreKit.OnPurchaseSuccess += OnPurchaseSuccess;

        _UnlockBtn.gameObject.active = !Options.UnlockBonusLevels;
    }

    public override void Hide()
    {
        // Removing a handler that is not attached does nothing on a C# event, so this works
        // whether or not Show subscribed.
        StoreKit.OnPurchaseSuccess -= OnPurchaseSuccess;
        base.Hide();
    }

    private void Setup()
    {
        bool[] showBonus = new bool[(int)BonusType.Length];
        // Each bonus type's sprite plays clip 0 when the profile owns that bonus and clip 1
        // otherwise, then shows frame i, so sprite i pictures bonus type i.
        for (int i = 0; i < (int)BonusType.Length; i++)
        {
            showBonus[i] = Profiles.Active.HasBonus((BonusType)i);
            _BigItems[i].PlayAnim(showBonus[i] ? 0 : 1);
            _BigItems[i].SetCurFrame(i);
        }

        int curStars = 0;
        bool unlock = Options.UnlockBonusLevels;
        bool unlockAll = true;

        // The bonus collection reads the bonus world's record of the active profile.
        WorldRecord worldRecord = Profiles.Active.Table[(int)WorldType.Bonus];

        for (int i = 0; i < _Buttons.Length; ++i)
        {
            // A stars value of -1 marks a locked level; 0 and up means unlocked with that many
            // stars.
            var curScore = worldRecord[i];
            int curLevelStars = curScore.Stars;

            if (curLevelStars > 0)
                curStars += curLevelStars;

            // With the purchased unlock, a locked level is shown open with no stars: -1 becomes 0.
            if (unlock && curLevelStars == -1)
                curLevelStars = 0;

            bool unlocked = (curLevelStars >= 0);
            // Stays true only if every level came out unlocked; a single -1 left over makes it
            // false.
            unlockAll &= unlocked;

            var bonusType = LevelDescription.Get(WorldType.Bonus, i).Bonus;
            _Buttons[i].Init(bonusType);
            _Buttons[i].Setup(i, unlocked, curLevelStars, curScore.Bonus);
        }

        // Once every level is open by play alone, the unlock flag is stored, so the buy button
        // stays hidden from then on.
        if (unlockAll)
            Options.UnlockBonusLevels = true;

        var profile = Profiles.Active;
        // Three levels sit on a page, one per shelf, so level 7 maps to page 2 (7/3). When the
        // last level played was not in the bonus world, the previous _LastPage is kept.
        if (profile.LastPlayedWorld == WorldType.Bonus && profile.LastPlayedLevel != -1)
            _LastPage = profile.LastPlayedLevel/3;

        _ScrollList.ScrollToItem(_LastPage, 0);

        // Hiding the button here as well lets a refresh after a purchase, or a full unlock by
        // play, take effect while the dialog is open.
        if (Options.UnlockBonusLevels)
            _UnlockBtn.gameObject.active = false;
    }

    private void OnBack()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        // The callback is set after the transition starts, so the dialog switch runs when the
        // transition reports its end.
        _MenuAPI.Transition.OnEnded = OnTransition_OnBack;
    }

    private void OnBuy()
    {
        StoreKit.Buy(ProductName.UnlockBonusLevels);
    }

    /// <summary>
    /// Records the purchase, rebuilds the buttons for it and stops listening, since the purchase
    /// happens only once.
    /// </summary>
    private void OnPurchaseSuccess(ProductName name)
    {
        // Ignores other products, and also ignores events that arrive while the dialog is hidden.
        if (_Visible && name == ProductName.UnlockBonusLevels)
        {
            StoreKit.OnPurchaseSuccess -= OnPurchaseSuccess;
            Options.UnlockBonusLevels = true;
            Setup();
        }
    }

    private void OnTransition_OnBack()
    {
        // Clears the callback first, so a later transition end does not run this again.
        _MenuAPI.Transition.OnEnded = null;
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
    }

    private void OnLevel(int level)
    {
        // Detaches the purchase handler because the scene is about to change.
        StoreKit.OnPurchaseSuccess -= OnPurchaseSuccess;

        Sound.Play(SoundName.Click);
        var profile = Profiles.Active;

        // Maps the selected world and zero-based level to the scene index that is loaded when the
        // transition ends.
        _LoadLevel = SceneNavigation.GetBuildLevelIndex(profile.SelectedWorld, level);

        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = LoadLevel_Transition;
    }

    private void LoadLevel_Transition()
    {
        Application.LoadLevel(_LoadLevel);
    }

    private void OnNext()
    {
        Sound.Play(SoundName.Click);

        PrevBtn.controlIsEnabled = false;
        NextBtn.controlIsEnabled = false;

        // Both arrows stay disabled until OnItemSnapped runs. SetupNextPrev keeps the arrow off at
        // the first and last page, so the target index stays in range.
        _ScrollList.ScrollToItem(_ScrollList.SnappedItem.Index+1, ScrollTime);
    }

    private void OnPrev()
    {
        Sound.Play(SoundName.Click);

        PrevBtn.controlIsEnabled = false;
        NextBtn.controlIsEnabled = false;

        _ScrollList.ScrollToItem(_ScrollList.SnappedItem.Index-1, ScrollTime);
    }

    private void SetupNextPrev()
    {
        // Page 0 disables previous; page 3, the last of the four dots, disables next.
        PrevBtn.controlIsEnabled = (_ScrollList.SnappedItem.Index != 0);
        NextBtn.controlIsEnabled = (_ScrollList.SnappedItem.Index != _PageDots.Length-1);
    }

    private void OnItemSnapped(IUIListObject item)
    {
        SetupNextPrev();

        _LastPage = item.Index;

        // The current page's dot shows frame 0 and the others show frame 1.
        for (int i = 0; i < _PageDots.Length; ++i)
            _PageDots[i].SetCurFrame(i == item.Index ? 0 : 1);
    }

    private void InitGUI()
    {
        string root = "MenuAPI/CollectionDlg/";

        // Each widget is found once by its path under the dialog root; if an object is renamed,
        // Find returns null and this line throws.
        _UnlockBtn 		= (UIButton)GameObject.Find ( root + "BuyBtn"       ).GetComponent(typeof(UIButton));
        _ScrollList     = (UIScrollList)GameObject.Find(root + "ScrollList" ).GetComponent(typeof(UIScrollList));
        // Snap events drive the page dots, the arrow states and _LastPage.
        _ScrollList.AddItemSnappedDelegate(OnItemSnapped);

        // Buttons are sized from the bonus world's level count, which the loop below fills: 4
        // pages × 3 shelves = 12 of them.
        int levels = WorldDesc.LevelsPerWorld[(int)WorldType.Bonus];
        _Buttons = new LevelButton[levels];

        _BigItems = new PackedSprite[(int)BonusType.Length];
        int bigItemIndex = 0;
        int levelIndex = 0;
        for (int p = 1; p < 5; ++p)
        {
            var pageName = "Page_" + p;
            for (int s = 1; s <= 3; ++s)
            {
                var shelfName = "/Shelf_" + s;
                for (int bi = 1; bi <= 3; ++bi)
                {
                    var bigItemName  = "/BigItem_" + bi;
                    var bigItem      = root + pageName + shelfName + bigItemName;
                    // bigItemIndex runs on across all pages and shelves: page 2, shelf 1, item 1
                    // gets index 9.
                    _BigItems[bigItemIndex] = (PackedSprite)GameObject.Find(bigItem).GetComponent(typeof(PackedSprite));
                    bigItemIndex++;
                }
                var button = root + pageName + shelfName + "/LevelBtn";

                _Buttons[levelIndex] = (LevelButton)GameObject.Find(button).GetComponent(typeof(LevelButton));
                // The button calls its handler by method name, so OnLevel_1 to OnLevel_12 below
                // must keep these exact names.
                _Buttons[levelIndex].Btn.methodToInvoke = "OnLevel_" + (levelIndex+1);
                levelIndex++;
            }
        }

        _PageDots = new PackedSprite[4];

        for (int i = 0; i < _PageDots.Length; ++i)
            _PageDots[i] = (PackedSprite)GameObject.Find(root + "Dot_" + (i+1)).GetComponent(typeof(PackedSprite));
    }

    /// <summary>
    /// Name-invoked entry points that turn the one-based button number into the zero-based level.
    /// </summary>
    private void OnLevel_1()  { OnLevel(0);  }
    private void OnLevel_2()  { OnLevel(1);  }
    private void OnLevel_3()  { OnLevel(2);  }
    private void OnLevel_4()  { OnLevel(3);  }
    private void OnLevel_5()  { OnLevel(4);  }
    private void OnLevel_6()  { OnLevel(5);  }
    private void OnLevel_7()  { OnLevel(6);  }
    private void OnLevel_8()  { OnLevel(7);  }
    private void OnLevel_9()  { OnLevel(8);  }
    private void OnLevel_10() { OnLevel(9);  }
    private void OnLevel_11() { OnLevel(10); }
    private void OnLevel_12() { OnLevel(11); }
}
