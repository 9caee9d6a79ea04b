/*
 * Keeps the players' profiles in the order they were added, along with the active one. Callers set
 * the active profile through Active, and every set raises OnActiveChanged, even when the same
 * profile is set again. Add only appends; it does not make the new profile active.
 */
using System.Collections.Generic;

/// <summary>
/// The players' profiles and the active one, whose change is told through OnActiveChanged.
/// </summary>
public static class Profiles
{
    private static readonly List<Profile> _Profiles = new List<Profile>();
    private static Profile _Active;

    public static event System.Action OnActiveChanged;

    public static int Count
    {
        get { return _Profiles.Count; }
    }

    public static Profile Active
    {
        get { return _Active; }
        set
        {
            _Active = value;
            if (OnActiveChanged != null)
                OnActiveChanged();
        }
    }

    public static Profile Add(string name)
    {
        Profile profile = new Profile(name);
        _Profiles.Add(profile);
        return profile;
    }

    public static Profile Get(int index)
    {
        // The list indexer throws for an index outside 0 to Count - 1.
        return _Profiles[index];
    }

    public static int IndexOf(Profile profile)
    {
        return _Profiles.IndexOf(profile);
    }
}
