/*
 * Settings screen. The sound and music buttons flip an on/off setting and relabel themselves, and
 * the language button moves to the next language and relabels every caption. Reset opens the
 * confirmation overlay over this screen, while back and credits fade through the shared
 * transition.
 */
using UnityEngine;

public class OptionsDlg : Dialog
{
    public SpriteText SoundCaption;
    public SpriteText MusicCaption;
    public SpriteText LanguageCaption;
    public SpriteText ResetCaption;
    public SpriteText Credits;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.Settings;
    }

    public override void Show()
    {
        base.Show();

        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        // Captions follow the current setting rather than a stored label, so they stay right even
        // if the setting changed elsewhere.
        SoundCaption.Text         = Sound.Volume ? Strings.Get(StringName.SoundOn) : 
                                                   Strings.Get(StringName.SoundOff);

        MusicCaption.Text         = Music.Volume ? Strings.Get(StringName.MusicOn) : 
                                                   Strings.Get(StringName.MusicOff);

        LanguageCaption.Text      = Strings.Get(StringName.LanguageName);
        ResetCaption.Text         = Strings.Get(StringName.ResetGame);
        Credits.Text              = Strings.Get(StringName.Credits);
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
        _MenuAPI.ShowDialog(DialogName.MainMenu);
        _MenuAPI.Transition.Hide();
    }

    private void OnSound()
    {
        Sound.Play(SoundName.Click);
        // Volume here is an on/off flag; each press turns it from on to off or back.
        Sound.Volume      = !Sound.Volume;
        SoundCaption.Text = Sound.Volume ? Strings.Get(StringName.SoundOn) : 
                                           Strings.Get(StringName.SoundOff);
    }

    private void OnMusic()
    {
        Sound.Play(SoundName.Click);
        Music.Volume      = !Music.Volume;
        MusicCaption.Text = Music.Volume ? Strings.Get(StringName.MusicOn) : 
                                           Strings.Get(StringName.MusicOff);
    }

    private void OnLanguage()
    {
        Sound.Play(SoundName.Click);
        Strings.SelectNextLanguage();
        // Re-applies every caption on this screen in the new language; the other dialogs here
        // re-read theirs when they next open.
        ApplyLanguage();
    }

    private void OnReset()
    {
        Sound.Play(SoundName.Click);
        // No transition is used: the reset overlay opens on top and this screen stays shown.
        _MenuAPI.ResetGameDlg.Show();
    }

    private void OnCredits()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnCredits;
    }

    private void OnTransition_OnCredits()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.Credits);
        _MenuAPI.Transition.Hide();
    }
}
