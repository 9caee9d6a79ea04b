using UnityEngine;

/// <summary>
/// The black fade over the menu: Show fades in and Hide fades out, and OnEnded is called once when
/// the fade ends.
/// </summary>
public class Transition : MonoBehaviour
{
    private const float FadeTime = 0.5f;

    public System.Action OnEnded;

    private bool  _Black;
    private float _TimeLeft;

    public void Show()
    {
        _Black    = true;
        _TimeLeft = FadeTime;
    }

    public void Hide()
    {
        _Black    = false;
        _TimeLeft = FadeTime;
    }

    /// <summary>
    /// OnEnded is cleared before it is called, so that a callback which calls Hide does not call
    /// itself again.
    /// </summary>
    private void Update()
    {
        if (_TimeLeft <= 0)
            return;

        _TimeLeft -= Time.deltaTime;
        if (_TimeLeft <= 0 && OnEnded != null)
        {
            System.Action ended = OnEnded;
            OnEnded = null;
            ended();
        }
    }

    public override string ToString()
    {
        return _Black ? "black" : "clear";
    }
}
