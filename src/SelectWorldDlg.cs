/*
 * Lets the player pick a world. The chosen world is stored on the active profile, then a fade
 * runs; when it ends, this dialog hides and the next one shows before the fade clears. Dungeon
 * leads to SelectLevel only once the full version is bought, and to Purchase before that. The
 * store's success event is listened to only while the dialog shows.
 */
using UnityEngine;

/// <summary>
/// World selection: the free Cave, the Dungeon of the full version, and the Bonus collection.
/// </summary>
public class SelectWorldDlg : Dialog
{
    private DialogName _NextDialog;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.SelectWorld;
    }

    public override void Show()
    {
        base.Show();
        StoreKit.OnPurchaseSuccess += OnPurchaseSuccess;
    }

    public override void Hide()
    {
        StoreKit.OnPurchaseSuccess -= OnPurchaseSuccess;
        base.Hide();
    }

    /// <summary>
    /// Asks the store for the full version, which opens the Dungeon.
    /// </summary>
    public void OnFullVersion()
    {
        StoreKit.Buy(ProductName.FullVersion);
    }

    private void OnPurchaseSuccess(ProductName name)
    {
        if (name == ProductName.FullVersion)
            Options.FullVersion = true;
    }

    private void OnCave()
    {
        SelectWorld(WorldType.Cave, DialogName.SelectLevel);
    }

    private void OnDungeon()
    {
        SelectWorld(WorldType.Dungeon, Options.FullVersion ? DialogName.SelectLevel : DialogName.Purchase);
    }

    private void OnBonus()
    {
        SelectWorld(WorldType.Bonus, DialogName.Collection);
    }

    private void SelectWorld(WorldType world, DialogName nextDialog)
    {
        // Needs an active profile, because Profiles.Active stays null until one is set.
        Profiles.Active.SelectedWorld = world;
        GoTo(nextDialog);
    }

    private void OnBack()
    {
        GoTo(DialogName.MainMenu);
    }

    private void GoTo(DialogName nextDialog)
    {
        Sound.Play(SoundName.Click);
        _NextDialog = nextDialog;
        _MenuAPI.Transition.Show();
        // Transition clears OnEnded before calling it, so the Hide in OnTransition_OnNext finishes
        // without a second call.
        _MenuAPI.Transition.OnEnded = OnTransition_OnNext;
    }

    private void OnTransition_OnNext()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(_NextDialog);
        _MenuAPI.Transition.Hide();
    }
}
