// Test helpers: a fresh game (statics, scene, PlayerPrefs) and a player's touches and frames
// through the example host.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static System.Collections.Generic.Dictionary<FieldInfo, object> initial;

    /// <summary>Fresh statics for every game class, a fresh PlayerPrefs file and the game's scene.</summary>
    public static void Fresh()
    {
        if (initial == null)
        {
            initial = new System.Collections.Generic.Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(Global).Assembly.GetTypes())
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
                }
            }
        }
        foreach (var kv in initial) kv.Key.SetValue(null, kv.Value is Array a ? a.Clone() : kv.Value);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Scene.Build();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line, TextWriter.Null);
    }

    public static void Wait(int frames) => Do("wait " + frames);

    /// <summary>Taps the title's button of that name.</summary>
    public static void Choose(string button)
    {
        Wait(1);
        foreach ((Rect rect, string what) d in GUI.drawn)
        {
            if (d.what == "button " + button)
            {
                Do(FormattableString.Invariant($"tap {d.rect.x + 5} {Screen.height - d.rect.y - 5}"));
                return;
            }
        }
        throw new InvalidOperationException("no button " + button);
    }

    /// <summary>From the title into a stage as the hero, waiting out the opening count.</summary>
    public static void Start(string hero, int stage)
    {
        Choose(hero);
        Choose("Stage " + stage);
        Wait(125);
    }

    public static void Punch() => Do("tap 200 300");
    public static void Jump() => Do("tap 900 300");

    /// <summary>
    /// Plays as a player would until the condition holds or the frames run out: jumps, and jump
    /// kicks what comes within reach.
    /// </summary>
    public static bool Fight(Func<bool> until, int frames, Func<float> nearest)
    {
        for (int i = 0; i < frames; i++)
        {
            if (until()) return true;
            string motion = Global.charNo == 0 ? Global.thomasMotion : Global.silviaMotion;
            if (Global.isExistThomas && motion.EndsWith("_jump") && nearest() < 3.5f) Punch();
            else if (Global.isExistThomas && motion.EndsWith("_walk") && Global.thomasTF.position.y == 0 && nearest() < 7f) Jump();
            else Wait(1);
        }
        return until();
    }
}
