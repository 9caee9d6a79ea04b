using UnityEngine;

/// <summary>
/// Root of the menu scene, started by Unity: starts every dialog under it, shows the main menu and
/// shows or hides the dialogs by name.
/// </summary>
public class MenuAPI : MonoBehaviour
{
    public Transition Transition;

    private Component[] _Dialogs;

    public ResetGameDlg   ResetGameDlg   { get; private set; }
    public SelectWorldDlg SelectWorldDlg { get; private set; }

    private void Start()
    {
        _Dialogs = GetComponentsInChildren(typeof(Dialog));

        foreach (Dialog dialog in _Dialogs)
            dialog.Initialize();

        foreach (Dialog dialog in _Dialogs)
        {
            dialog.Hide();
            if (dialog is ResetGameDlg)
                ResetGameDlg = (ResetGameDlg)dialog;
            if (dialog is SelectWorldDlg)
                SelectWorldDlg = (SelectWorldDlg)dialog;
        }

        ShowDialog(DialogName.MainMenu);
    }

    public void ShowDialog(DialogName name)
    {
        FindDialog(name).Show();
    }

    public void HideDialog(DialogName name)
    {
        FindDialog(name).Hide();
    }

    private Dialog FindDialog(DialogName name)
    {
        foreach (Dialog dialog in _Dialogs)
            if (dialog.Name == name)
                return dialog;
        return null;
    }
}
