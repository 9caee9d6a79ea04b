// Stand-in for the maker's plug-in that shows more games and the newsletter: it only says that it
// was asked.
using UnityEngine;

/// <summary>
/// Opens the maker's pages of more games and of its newsletter.
/// </summary>
public static class DalvetraPlagins
{
    public static void ShowMoreGames()
    {
        Debug.Log("More games shown");
    }

    public static void ShowNewsLetters()
    {
        Debug.Log("Newsletter shown");
    }
}
