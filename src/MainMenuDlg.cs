/*
 * Main menu. On each opening it loads the logo image from a file and shows a welcome line for the
 * active profile; with no profiles, it opens profile creation on top instead. It follows changes
 * of the active profile through an event attached in Show and detached in Hide. Play, options and
 * more-games fade through the shared transition to their dialogs, while quit and change-player
 * open their dialogs directly over the menu.
 */
using System.IO;
using UnityEngine;

public class MainMenuDlg : Dialog
{
    public SpriteText  PlayerName;
    public SpriteText  ChangePlayer;
    public SimpleSprite Logo;

    private Texture2D _Logo;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.MainMenu;
    }

    public override void Show()
    {
        base.Show();

        SetupLogo();
        ChangePlayer.Text = Strings.Get(StringName.ChangePlayer);

        if (Profiles.Count == 0)
        {
            PlayerName.Text = string.Empty;
            // With no profile there is no name to welcome; the creation dialog opens over the
            // menu, which stays shown.
            _MenuAPI.ShowDialog(DialogName.CreateProfile);
        }
        else
            OnActiveChanged();

        // Attached on every Show, so a profile made or picked in the dialogs opened from here
        // refreshes the welcome line.
        Profiles.OnActiveChanged += OnActiveChanged;
    }

    public override void Hide()
    {
        Profiles.OnActiveChanged -= OnActiveChanged;
        base.Hide();
    }

    private void OnActiveChanged()
    {
        PlayerName.Text = Strings.Get(StringName.Welcome) + Profiles.Active.Name;
    }

    private void OnPlay()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnPlay;
    }

    private void OnTransition_OnPlay()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
    }

    private void OnOptions()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnOptions;
    }

    private void OnTransition_OnOptions()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.Settings);
        _MenuAPI.Transition.Hide();
    }

    private void OnMoreGames()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnMoreGames;
    }

    private void OnTransition_OnMoreGames()
    {
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.MoreGames);
        _MenuAPI.Transition.Hide();
    }

    private void OnLeaderboard()
    {
        Sound.Play(SoundName.Click);
    }

    private void OnAchievements()
    {
        Sound.Play(SoundName.Click);
    }

    private void OnQuit()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.ShowDialog(DialogName.QuitGame);
    }

    private void OnChangePlayer()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.ShowDialog(DialogName.ManageProfiles);
    }

    private void SetupLogo()
    {
        string logoName = Strings.GetLogoName();

        // The 2×2 texture is a placeholder created once; LoadImage replaces its size and pixels
        // with the decoded image.
        if (_Logo == null)
            _Logo = new Texture2D(2, 2, TextureFormat.ARGB32, false);

        // The texture name records which file is loaded, so the file is read again only when the
        // logo name changes.
        if (_Logo.name != logoName)
        {
            // If the file is missing, ReadAllBytes throws before the name is set, so the next Show
            // tries again.
            byte[] imageData = File.ReadAllBytes(logoName);
            _Logo.LoadImage(imageData);
            _Logo.name = logoName;
            Logo.SetTexture(_Logo);
            // Maps the sprite to the whole image: lower-left pixel at (0, height) and size (width,
            // height).
            Logo.Setup(_Logo.width, _Logo.height, new Vector2(0, _Logo.height), new Vector2(_Logo.width, _Logo.height));
            Logo.SetLowerLeftPixel(new Vector2(0,_Logo.height) );
            Logo.SetPixelDimensions(new Vector2(_Logo.width, _Logo.height) );
        }
    }
}
