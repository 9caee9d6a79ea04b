// Small working replacement for the EZ GUI controls that the menu uses, which can't be had here:
// each keeps what it is given and tells it in one line, so that the host can print the screen.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A line of text.
/// </summary>
public class SpriteText : MonoBehaviour
{
    public string Text = string.Empty;

    public override string ToString()
    {
        return "text \"" + Text + "\"";
    }
}

/// <summary>
/// A field the player types into.
/// </summary>
public class UITextField : MonoBehaviour
{
    public string Text = string.Empty;

    public override string ToString()
    {
        return "field \"" + Text + "\"";
    }
}

/// <summary>
/// A button: a press invokes methodToInvoke by name on scriptWithMethodToInvoke, unless the
/// button is disabled.
/// </summary>
public class UIButton : MonoBehaviour
{
    public bool          controlIsEnabled = true;
    public string        methodToInvoke;
    public MonoBehaviour scriptWithMethodToInvoke;

    public void Press()
    {
        if (controlIsEnabled)
            scriptWithMethodToInvoke.gameObject.SendMessage(methodToInvoke);
    }

    public override string ToString()
    {
        return "button " + methodToInvoke + (controlIsEnabled ? "" : " disabled");
    }
}

/// <summary>
/// An item of a UIScrollList.
/// </summary>
public interface IUIListObject
{
    int Index { get; set; }
}

/// <summary>
/// An object that stands as an item of a UIScrollList.
/// </summary>
public class UIListItemContainer : MonoBehaviour, IUIListObject
{
    public int Index { get; set; }
}

public delegate void ItemSnappedDelegate(IUIListObject item);

/// <summary>
/// A list that snaps to one of its items, at once or after a given time counted in Update, and
/// then tells its delegates.
/// </summary>
public class UIScrollList : MonoBehaviour
{
    public bool controlIsEnabled = true;

    private readonly List<IUIListObject> _Items = new List<IUIListObject>();
    private ItemSnappedDelegate _ItemSnapped;
    private int   _Snapped;
    private int   _Target;
    private float _TimeLeft;

    public IUIListObject SnappedItem
    {
        get { return _Items[_Snapped]; }
    }

    public void AddItem(IUIListObject item)
    {
        item.Index = _Items.Count;
        _Items.Add(item);
    }

    public void AddItemSnappedDelegate(ItemSnappedDelegate del)
    {
        _ItemSnapped += del;
    }

    public void ScrollToItem(int index, float scrollTime)
    {
        _Target   = index;
        _TimeLeft = scrollTime;
        if (scrollTime <= 0)
            Snap();
    }

    private void Update()
    {
        if (_TimeLeft <= 0)
            return;
        _TimeLeft -= Time.deltaTime;
        if (_TimeLeft <= 0)
            Snap();
    }

    private void Snap()
    {
        _Snapped = _Target;
        if (_ItemSnapped != null)
            _ItemSnapped(SnappedItem);
    }

    public override string ToString()
    {
        return "list at item " + _Snapped + (controlIsEnabled ? "" : ", dragging off");
    }
}

/// <summary>
/// A sprite with animations of frames.
/// </summary>
public class PackedSprite : MonoBehaviour
{
    private int _Animation;
    private int _Frame;

    public void PlayAnim(int index)
    {
        _Animation = index;
    }

    public void SetCurFrame(int index)
    {
        _Frame = index;
    }

    public override string ToString()
    {
        return "sprite animation " + _Animation + " frame " + _Frame;
    }
}

/// <summary>
/// A sprite drawn from a part of one texture.
/// </summary>
public class SimpleSprite : MonoBehaviour
{
    private Texture2D _Texture;
    private float     _Width;
    private float     _Height;
    private Vector2   _LowerLeftPixel;
    private Vector2   _PixelDimensions;

    public void SetTexture(Texture2D texture)
    {
        _Texture = texture;
    }

    public void Setup(float width, float height, Vector2 lowerLeftPixel, Vector2 pixelDimensions)
    {
        _Width  = width;
        _Height = height;
        SetLowerLeftPixel(lowerLeftPixel);
        SetPixelDimensions(pixelDimensions);
    }

    public void SetLowerLeftPixel(Vector2 lowerLeftPixel)
    {
        _LowerLeftPixel = lowerLeftPixel;
    }

    public void SetPixelDimensions(Vector2 pixelDimensions)
    {
        _PixelDimensions = pixelDimensions;
    }

    public override string ToString()
    {
        return "image " + Path.GetFileName(_Texture.name) + " " + _Width + "x" + _Height + ", pixels from " +
               _LowerLeftPixel.x + "," + _LowerLeftPixel.y + " of " + _PixelDimensions.x + "x" + _PixelDimensions.y;
    }
}

/// <summary>
/// A panel that is revealed or hidden.
/// </summary>
public class UIBistateInteractivePanel : MonoBehaviour
{
    private bool _Revealed;

    public void Reveal()
    {
        _Revealed = true;
    }

    public void Hide()
    {
        _Revealed = false;
    }

    public override string ToString()
    {
        return _Revealed ? "panel revealed" : "panel hidden";
    }
}
