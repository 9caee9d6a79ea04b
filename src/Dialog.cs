/*
 * Names each menu dialog and gives all of them a common base. Subclasses call base.Initialize,
 * which looks up the MenuAPI object by name, and then set _DialogName, the key that
 * MenuAPI.FindDialog compares against Name. Show and Hide switch the dialog object's active flag
 * together with _Visible.
 */
using UnityEngine;

public enum DialogName
{
    MainMenu,
    Settings,
    Credits,
    MoreGames,
    SelectWorld,
    SelectLevel,
    Collection,
    GameCompleted,
    MessageBox,
    Purchase,
    ResetGame,
    Rate,
    CreateProfile,
    ManageProfiles,
    QuitGame
}

/// <summary>
/// Base of every menu dialog: its name, the MenuAPI that shows it, and whether it shows.
/// </summary>
public class Dialog : MonoBehaviour
{
    protected DialogName _DialogName;
    protected MenuAPI    _MenuAPI;
    protected bool       _Visible;

    public DialogName Name
    {
        get { return _DialogName; }
    }

    public virtual void Initialize()
    {
        _MenuAPI = (MenuAPI)GameObject.Find("MenuAPI").GetComponent(typeof(MenuAPI));
    }

    public virtual void Show()
    {
        gameObject.active = true;
        _Visible = true;
    }

    public virtual void Hide()
    {
        gameObject.active = false;
        _Visible = false;
    }

    public virtual void ApplyLanguage()
    {
    }

    protected bool CheckInternet()
    {
        // Any reachability other than NotReachable counts as online.
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
