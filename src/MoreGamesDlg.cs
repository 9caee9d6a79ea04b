/*
 * More-games screen whose captions are re-read on each opening. The more-games and subscribe
 * buttons open plugin pages only when CheckInternet passes, and back fades through the shared
 * transition to the main menu.
 */
using UnityEngine;

public class MoreGamesDlg : Dialog
{
    public SpriteText MoreGamesCaption;
    public SpriteText SubscribeCaption;
    public SpriteText InviteCaption;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.MoreGames;
    }

    public override void Show()
    {
        base.Show();
        ApplyLanguage();
    }

    public override void ApplyLanguage()
    {
        MoreGamesCaption.Text = Strings.Get(StringName.MoreGames);
        SubscribeCaption.Text = Strings.Get(StringName.Subscribe);
        InviteCaption.Text    = Strings.Get(StringName.Invite);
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

    private void OnInvite()
    {
        Sound.Play(SoundName.Click);
    }

    private void OnMoreGames()
    {
        Sound.Play(SoundName.Click);
        // When CheckInternet returns false, nothing opens and only the click plays.
        if (CheckInternet())
            DalvetraPlagins.ShowMoreGames();
    }

    private void OnSubscribe()
    {
        Sound.Play(SoundName.Click);

        if (CheckInternet())
            DalvetraPlagins.ShowNewsLetters();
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
