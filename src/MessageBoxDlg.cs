/*
 * Simple message box. Callers set its text by string id or as literal text, and a click closes it
 * unless ButtonEnable was set to false after it was shown.
 */
using UnityEngine;

public class MessageBoxDlg : Dialog
{
    public SpriteText Text;
    private bool _ButtonEnabled;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.MessageBox;
    }

    public override void Show()
    {
        base.Show();
        // Each opening re-enables closing, so a block set for an earlier message does not carry
        // over.
        _ButtonEnabled = true;
    }

    public void Setup(StringName id)
    {
        Text.Text = Strings.Get(id);
    }

    public void Setup(string text)
    {
        Text.Text = text;
    }

    public bool ButtonEnable
    {
        get { return _ButtonEnabled; }
        set { _ButtonEnabled = value; }
    }

    private void OnClick()
    {
        if (_ButtonEnabled)
        {
            Sound.Play(SoundName.Click);
            _MenuAPI.HideDialog(_DialogName);
        }
    }
}
