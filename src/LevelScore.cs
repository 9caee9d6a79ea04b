/// <summary>
/// A level's score: its stars, -1 while locked, else 0 to 3, and whether its item was found.
/// </summary>
public class LevelScore
{
    public int  Stars = -1;
    public bool Bonus;
}
