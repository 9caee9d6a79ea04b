/*
 * Confirmation overlay for wiping progress, built like the rating prompt: a panel over a black
 * transition, revealed in Show and dismissed by either answer. The dialog hides itself when the
 * black fade ends, and yes resets the active profile's progress before closing.
 */
using UnityEngine;

public class ResetGameDlg : Dialog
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
        _DialogName = DialogName.ResetGame;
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
        Caption.Text  = Strings.Get(StringName.ResetGame);
        Question.Text = Strings.Get(StringName.ResetQuestion);
        Yes.Text      = Strings.Get(StringName.Yes);
        No.Text       = Strings.Get(StringName.No);
    }

    private void OnCancel()
    {
        Sound.Play(SoundName.Click);
        Panel.Hide();
        BlackTransition.Hide();
        BlackTransition.OnEnded = OnTransition_OnBack;
    }

    private void OnTransition_OnBack()
    {
        Hide();
    }

    private void OnOK()
    {
        // Progress is reset at once, before the close animation starts; cancel leaves the profile
        // untouched.
        Profiles.Active.ResetGameProgress();

        Sound.Play(SoundName.Click);
        Panel.Hide();
        BlackTransition.Hide();
        BlackTransition.OnEnded = OnTransition_OnBack;
    }
}
