using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a test on the host's menu scene with the game's state set afresh, and keeps what the
/// engine prints.
/// </summary>
public class MenuTest
{
    protected readonly StringWriter Output = new StringWriter();
    protected MenuHost Host;

    /// <summary>
    /// Starts the menu with these players, the first one active.
    /// </summary>
    protected void Start(params string[] players)
    {
        FieldInfo profiles = typeof(Profiles).GetField("_Profiles", BindingFlags.NonPublic | BindingFlags.Static);
        ((List<Profile>)profiles.GetValue(null)).Clear();
        foreach (string player in players)
            Profiles.Add(player);
        if (players.Length > 0)
            Profiles.Active = Profiles.Get(0);

        Options.UnlockBonusLevels = Options.Rated = Options.FullVersion = false;
        Sound.Volume = Music.Volume = true;
        StoreKit.PaysForTests = false;
        Application.loadedLevel = 0;
        Application.isQuitting = false;
        while (Strings.Get(StringName.LanguageName) != "English")
            Strings.SelectNextLanguage();

        Console.SetOut(Output);
        Host = new MenuHost();
    }

    /// <summary>
    /// Runs a command and gives the screen after it.
    /// </summary>
    protected string Run(string command)
    {
        Host.Command(command);
        return Host.DescribeScreen();
    }
}
