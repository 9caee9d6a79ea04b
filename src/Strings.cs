/*
 * Holds every menu text in a table with one row per StringName and one column per language, and
 * returns the text for the current language. SelectNextLanguage moves to the next column, so texts
 * that a dialog refreshes afterwards in ApplyLanguage come in the new language. The logo file name
 * is built from the LanguageName row.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// The order here must match the rows of _Texts, because Get uses the value as the row index; a
/// value added here without a matching row makes Get throw.
/// </summary>
public enum StringName
{
    CreditsText,
    Congratulations,
    OK,
    ChangePlayer,
    Welcome,
    MoreGames,
    Subscribe,
    Invite,
    SoundOn,
    SoundOff,
    MusicOn,
    MusicOff,
    LanguageName,
    ResetGame,
    Credits,
    UnlockCaption,
    Yes,
    No,
    RateCaption,
    RateMessage,
    RateOK,
    RateCancel,
    ResetQuestion,
    EnterName,
    QuitQuestion
}

/// <summary>
/// Every text of the menu in each language, English first, and the current language's logo.
/// </summary>
public static class Strings
{
    // One row a StringName, in its order; one column a language.
    private static readonly string[,] _Texts =
    {
        { "Made by the game's team. Thank you for playing!", "Gemacht vom Team des Spiels. Danke fürs Spielen!" },
        { "Congratulations! You have finished the game.", "Glückwunsch! Du hast das Spiel geschafft." },
        { "OK", "OK" },
        { "Change player", "Spieler wechseln" },
        { "Welcome, ", "Willkommen, " },
        { "More games", "Weitere Spiele" },
        { "Subscribe to the news", "Neuigkeiten abonnieren" },
        { "Invite friends", "Freunde einladen" },
        { "Sound: on", "Ton: an" },
        { "Sound: off", "Ton: aus" },
        { "Music: on", "Musik: an" },
        { "Music: off", "Musik: aus" },
        { "English", "Deutsch" },
        { "Reset game", "Spiel zurücksetzen" },
        { "Credits", "Mitwirkende" },
        { "Buy the full version to open this world?", "Die Vollversion kaufen, um diese Welt zu öffnen?" },
        { "Yes", "Ja" },
        { "No", "Nein" },
        { "Rate the game", "Spiel bewerten" },
        { "Do you like the game? Please rate it!", "Gefällt dir das Spiel? Bitte bewerte es!" },
        { "Rate now", "Jetzt bewerten" },
        { "Later", "Später" },
        { "Erase all progress of this player?", "Den ganzen Fortschritt dieses Spielers löschen?" },
        { "Enter your name", "Gib deinen Namen ein" },
        { "Do you really want to quit?", "Willst du das Spiel wirklich beenden?" }
    };

    /// <summary>
    /// The column of _Texts in use; 0 is English, the first column.
    /// </summary>
    private static int _Language;

    public static string Get(StringName name)
    {
        return _Texts[(int)name, _Language];
    }

    public static void SelectNextLanguage()
    {
        // With two columns this goes 0, 1, 0, so after the last language comes the first again.
        _Language = (_Language + 1) % _Texts.GetLength(1);
    }

    public static string GetLogoName()
    {
        // In English this gives Logo_English.png in the data folder.
        return Path.Combine(Application.dataPath, "Logo_" + Get(StringName.LanguageName) + ".png");
    }
}
