using UnityEngine;

/// <summary>
/// Asks a new player's name over the main menu and makes that player active.
/// </summary>
public class CreateProfileDlg : Dialog
{
    public SpriteText  Caption;
    public UITextField PlayerName;
    public SpriteText  Ok;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.CreateProfile;
    }

    public override void Show()
    {
        base.Show();
        PlayerName.Text = string.Empty;
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        Caption.Text = Strings.Get(StringName.EnterName);
        Ok.Text      = Strings.Get(StringName.OK);
    }

    /// <summary>
    /// Does nothing while the name is empty.
    /// </summary>
    private void OnOK()
    {
        if (PlayerName.Text.Length == 0)
            return;

        Sound.Play(SoundName.Click);
        Profiles.Active = Profiles.Add(PlayerName.Text);
        _MenuAPI.HideDialog(_DialogName);
    }
}
