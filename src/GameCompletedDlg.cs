/*
 * Shows a congratulation message with an OK button. The texts are re-read from the string table
 * each time it opens, and OK fades through the shared transition back to world selection.
 */
using UnityEngine;

public class GameCompletedDlg : Dialog
{
    public SpriteText Message;
    public SpriteText Ok;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.GameCompleted;
    }

    public override void Show()
    {
        base.Show();
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        Message.Text = Strings.Get(StringName.Congratulations);
        Ok.Text      = Strings.Get(StringName.OK);
    }

    private void OnOK()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        // The dialog switch waits for the transition's end callback.
        _MenuAPI.Transition.OnEnded = OnTransition_OnOK;
    }

    private void OnTransition_OnOK()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
    }
}
