using UnityEngine;

/// <summary>
/// A level's button: its number, its stars, and its item, found or not.
/// </summary>
public class LevelButton : MonoBehaviour
{
    public UIButton     Btn;
    public SpriteText   Number;
    public PackedSprite Stars;
    public PackedSprite Item;

    public void Init(BonusType bonus)
    {
        Item.SetCurFrame((int)bonus);
    }

    /// <summary>
    /// A locked level shows no stars and cannot be pressed.
    /// </summary>
    public void Setup(int level, bool unlocked, int stars, bool bonus)
    {
        Number.Text = (level + 1).ToString();
        Stars.gameObject.active = unlocked;
        if (unlocked)
            Stars.SetCurFrame(stars);
        Item.PlayAnim(bonus ? 0 : 1);
        Btn.controlIsEnabled = unlocked;
    }

    public void Setup(int level, LevelScore score)
    {
        Setup(level, score.Stars >= 0, score.Stars, score.Bonus);
    }
}
