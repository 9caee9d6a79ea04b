/*
 * Asks whether to quit. Show fills in the texts in the current language each time the dialog
 * opens. OK plays the click and quits, and Cancel hides the dialog.
 */
using UnityEngine;

/// <summary>
/// Asks over the main menu whether to quit the game.
/// </summary>
public class QuitGameDlg : Dialog
{
    public SpriteText Question;
    public SpriteText Yes;
    public SpriteText No;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.QuitGame;
    }

    public override void Show()
    {
        base.Show();
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        Question.Text = Strings.Get(StringName.QuitQuestion);
        Yes.Text      = Strings.Get(StringName.Yes);
        No.Text       = Strings.Get(StringName.No);
    }

    private void OnOK()
    {
        Sound.Play(SoundName.Click);
        // Application.Quit sets isQuitting, which ends the command loop in MenuHost.Main.
        Application.Quit();
    }

    private void OnCancel()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.HideDialog(_DialogName);
    }
}
