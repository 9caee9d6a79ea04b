using UnityEngine;

/// <summary>
/// Shows the active player over the main menu, and changes to the next player or a new one.
/// </summary>
public class ManageProfilesDlg : Dialog
{
    public SpriteText Caption;
    public SpriteText PlayerName;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.ManageProfiles;
    }

    public override void Show()
    {
        base.Show();
        ApplyLanguage();
        OnActiveChanged();
        Profiles.OnActiveChanged += OnActiveChanged;
    }

    public override void Hide()
    {
        Profiles.OnActiveChanged -= OnActiveChanged;
        base.Hide();
    }

    public override void ApplyLanguage()
    {
        Caption.Text = Strings.Get(StringName.ChangePlayer);
    }

    private void OnActiveChanged()
    {
        PlayerName.Text = Profiles.Active.Name;
    }

    /// <summary>
    /// The player after the last one is the first.
    /// </summary>
    private void OnNext()
    {
        Sound.Play(SoundName.Click);
        Profiles.Active = Profiles.Get((Profiles.IndexOf(Profiles.Active) + 1) % Profiles.Count);
    }

    private void OnNew()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.ShowDialog(DialogName.CreateProfile);
    }

    private void OnBack()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.HideDialog(_DialogName);
    }
}
