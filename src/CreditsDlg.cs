/*
 * Credits screen: it fills its text from the string table each time it opens, and its back button
 * fades through the shared transition to the settings dialog.
 */
using UnityEngine;

public class CreditsDlg : Dialog
{
    public SpriteText Credits;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.Credits;
    }

    public override void Show()
    {
        base.Show();
        // Re-reads the text on every opening, so a language switch made in settings shows up.
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        Credits.Text = Strings.Get(StringName.CreditsText);
    }

    private void OnBack()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnBack;
    }

    private void OnTransition_OnBack()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.Settings);
        _MenuAPI.Transition.Hide();
    }

    private void OnTwitter()
    {
        Sound.Play(SoundName.Click);
    }

    private void OnFacebook()
    {
        Sound.Play(SoundName.Click);
    }
}
