/*
 * Level grid for the selected world. InitGUI finds one level button per cave-world level, binds
 * each to a name-invoked wrapper and lays them out in rows of five. Show opens the first level and
 * sets each button from the profile's record for the selected world. A pick maps the world and
 * level to a scene index and loads it when the shared transition ends.
 */
using BonusTableType = System.Collections.Generic.Dictionary<BonusType, int>;
using UnityEngine;

public class SelectLevelDlg : Dialog
{
    private LevelButton[] _Buttons;
    private int _LoadLevel;

    public override void Initialize()
    {
        base.Initialize();
        _DialogName = DialogName.SelectLevel;
        InitGUI();
    }

    public override void Show()
    {
        base.Show();

        var profile = Profiles.Active;
        // Called before the record is read, so the record read next already includes its result.
        profile.UnlockFirstLevel();
        var worldRecord = profile.GetSelectedWorldRecord();
        for (int i = 0; i < _Buttons.Length; ++i)
        {
            // Buttons are set up again on every Show, since the selected world may differ from the
            // last opening.
            var bonusType = LevelDescription.Get(profile.SelectedWorld, i).Bonus;
            _Buttons[i].Init(bonusType);
            var score = worldRecord[i];
            _Buttons[i].Setup(i, score);
        }
    }

    private void OnBack()
    {
        Sound.Play(SoundName.Click);
        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = OnTransition_OnBack;
    }

    private void OnTransition_OnBack()
    {
        // Clears the callback first, so a later transition end does not run it again.
        _MenuAPI.Transition.OnEnded = null;
        _MenuAPI.HideDialog(_DialogName);
        _MenuAPI.ShowDialog(DialogName.SelectWorld);
        _MenuAPI.Transition.Hide();
    }

    private void OnLevel(int level)
    {
        Sound.Play(SoundName.Click);
        var profile = Profiles.Active;

        _LoadLevel = SceneNavigation.GetBuildLevelIndex(profile.SelectedWorld, level);

        _MenuAPI.Transition.Show();
        _MenuAPI.Transition.OnEnded = LoadLevel_Transition;
    }

    private void LoadLevel_Transition()
    {
        Application.LoadLevel(_LoadLevel);
    }

    private void InitGUI()
    {
        // Set level buttons
        string root = "MenuAPI/SelectLevelDlg/";

        // The button count comes from the cave world's level count and serves whichever world is
        // selected.
        int levels = WorldDesc.LevelsPerWorld[(int)WorldType.Cave];
        _Buttons = new LevelButton[levels];

        // Grid origin and spacing in local units: five columns 180 apart, and rows 160 apart going
        // down.
        Vector2 pos = new Vector2(120, 480);
        Vector2 dp  = new Vector2(180, 160);

        for (int i = 0; i < levels; ++i)
        {
            _Buttons[i] = (LevelButton)GameObject.Find(root + "Level_"  + (i+1)  ).GetComponent(typeof(LevelButton));
            // The button calls its handler by name, so OnLevel_1 to OnLevel_15 must keep these
            // names.
            _Buttons[i].Btn.methodToInvoke = "OnLevel_" + (i+1);

            Vector3 t = _Buttons[i].transform.localPosition;
            // Example: i = 7 sits in column 2, row 1, so x = 120 + 2·180 = 480 and y = 480 − 160 =
            // 320; only x and y change, and z is kept.
            t.x = pos.x + (i%5)*dp.x;
            t.y = pos.y - (i/5)*dp.y;
            _Buttons[i].transform.localPosition = t;
        }
    }

    /// <summary>
    /// Name-invoked wrappers that turn the one-based button number into the zero-based level.
    /// </summary>
    private void OnLevel_1()  { OnLevel(0);  }
    private void OnLevel_2()  { OnLevel(1);  }
    private void OnLevel_3()  { OnLevel(2);  }
    private void OnLevel_4()  { OnLevel(3);  }
    private void OnLevel_5()  { OnLevel(4);  }
    private void OnLevel_6()  { OnLevel(5);  }
    private void OnLevel_7()  { OnLevel(6);  }
    private void OnLevel_8()  { OnLevel(7);  }
    private void OnLevel_9()  { OnLevel(8);  }
    private void OnLevel_10() { OnLevel(9);  }
    private void OnLevel_11() { OnLevel(10); }
    private void OnLevel_12() { OnLevel(11); }
    private void OnLevel_13() { OnLevel(12); }
    private void OnLevel_14() { OnLevel(13); }
    private void OnLevel_15() { OnLevel(14); }
}
