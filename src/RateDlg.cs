/*
 * Rating prompt drawn as a panel over a dimming black transition, both revealed in Show. Either
 * answer slides the panel away and fades the black out, and the dialog hides itself when that fade
 * ends. Yes also leaves fullscreen, opens an external page and records that the game was rated.
 */
using UnityEngine;

public class RateDlg : Dialog
{
    public Transition BlackTransition;
    public UIBistateInteractivePanel Panel;
    public SpriteText Caption;
    public SpriteText Question;
    public SpriteText Yes;
    public SpriteText No;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.Rate;
    }

    public override void Show()
    {
        base.Show();

        ApplyLanguage();

        Panel.Reveal();
        BlackTransition.Show();
    }

    public override void ApplyLanguage()
    {
        Caption.Text  = Strings.Get(StringName.RateCaption);
        Question.Text = Strings.Get(StringName.RateMessage);
        Yes.Text      = Strings.Get(StringName.RateOK);
        No.Text       = Strings.Get(StringName.RateCancel);

    }

    private void OnCancel()
    {
        Sound.Play(SoundName.Click);
        Panel.Hide();
        BlackTransition.Hide();
        // The end callback is set once the fade-out has started, so the dialog closes when that
        // fade finishes.
        BlackTransition.OnEnded = OnTransition_OnBack;
    }

    private void OnTransition_OnBack()
    {
        Hide();
    }

    private void OnOK()
    {
        Options.GotoWindowedMode();

        Application.OpenURL("http://bit.ly/LostHeadPC");

        Options.Rated = true;

        Sound.Play(SoundName.Click);
        Panel.Hide();
        BlackTransition.Hide();
        BlackTransition.OnEnded = OnTransition_OnBack;
    }
}
