/*
 * Asks whether to unlock, with yes and no buttons. Both answers fade through the shared transition
 * back to world selection, and only yes then calls the world dialog's OnFullVersion.
 */
using UnityEngine;

public class PurchaseDlg : Dialog
{
    public SpriteText Message;
    public SpriteText Yes;
    public SpriteText No;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.Purchase;
    }

    public override void Show()
    {
        base.Show();
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        Message.Text = Strings.Get(StringName.UnlockCaption);
        Yes.Text     = Strings.Get(StringName.Yes);
        No.Text      = Strings.Get(StringName.No);
    }

    private void OnCancel()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnCancel;
    }

    private void OnTransition_OnCancel()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
    }

    private void OnOK()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnOK;
    }

    private void OnTransition_OnOK()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
        // Called after ShowDialog, so the world dialog is already shown when it handles the full
        // version.
        _MenuAPI.SelectWorldDlg.OnFullVersion();
    }
}
