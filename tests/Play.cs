// Test helpers: a fresh game (statics, scene, PlayerPrefs) and a player's touches and frames
// through the example host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static Dictionary<FieldInfo, object> initial;

    /// <summary>Fresh statics for every game class, a fresh PlayerPrefs file and the game's scene.</summary>
    public static void Fresh(params string[] unlocks)
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(Global).Assembly.GetTypes())
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, kv.Value is Array a ? a.Clone() : kv.Value);
        File.Delete("PlayerPrefs.txt");
        foreach (string key in unlocks) PlayerPrefs.SetInt(key, 1);
        Scene.Build();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line, TextWriter.Null);
    }

    public static void Wait(int frames) => Do("wait " + frames);

    /// <summary>Frames until the condition holds, at most the given number.</summary>
    public static bool WaitFor(Func<bool> until, int frames)
    {
        for (int i = 0; i < frames && !until(); i++) Wait(1);
        return until();
    }

    /// <summary>The names of what this frame drew.</summary>
    public static List<string> Drawn() => GUI.drawn.Select(d => d.what).ToList();

    public static int Count(string name) => Engine.objects.Count(o => o.name == name + "(Clone)");

    public static AudioSource Audio => Engine.objects[0].GetComponent<AudioSource>();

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

    /// <summary>From the title into a stage (at a later section if asked) and through its opening count.</summary>
    public static void Start(string hero, int stage, int section = 1)
    {
        Choose(hero);
        Choose("Stage " + stage);
        Global.section = section;
        Wait(125);
    }

    public static void Punch() => Do("tap 200 300");
    public static void Jump() => Do("tap 900 300");
    public static void TapNext() => Do("tap 568 150");

    static string Motion => Global.charNo == 0 ? Global.thomasMotion : Global.silviaMotion;

    /// <summary>
    /// Plays as a player would until the condition holds or the frames run out: punches what is
    /// within reach, jumps what comes near and jump kicks it. With tireless, life is topped up.
    /// </summary>
    public static bool Fight(Func<bool> until, int frames, bool tireless = false)
    {
        for (int i = 0; i < frames && !until(); i++)
        {
            if (tireless && Global.life < 100) Global.life = 250;
            float near = Nearest();
            bool ground = Global.isExistHero && Global.heroTF.position.y == 0;
            if (Global.isExistHero && Motion.EndsWith("_jump") && near < 3.5f) Punch();
            else if (ground && Motion.EndsWith("_walk") && near < 2.3f) Punch();
            else if (ground && Motion.EndsWith("_walk") && near < 7f) Jump();
            else Wait(1);
        }
        return until();
    }

    /// <summary>The z distance from the hero to the nearest live enemy.</summary>
    public static float Nearest()
    {
        float best = 999;
        void Near(bool exist, Transform t)
        {
            if (exist && t != null) best = Math.Min(best, Math.Abs(t.position.z - Global.heroTF.position.z));
        }
        if (!Global.isExistHero) return best;
        for (int i = 0; i < 6; i++)
        {
            Near(Global.isExistTukami[i] && !Global.isTukamiDead[i], Global.tukamiTF[i]);
            Near(Global.isExistMoth[i] && !Global.isDeadMoth[i], Global.mothTF[i]);
        }
        for (int i = 0; i < 3; i++)
        {
            Near(Global.isExistNaifu[i] && !Global.isNaifuDead[i], Global.naifuTF[i]);
            Near(Global.isExistKnife[i] && !Global.isKnifeDead[i], Global.knifeTF[i]);
            Near(Global.isExistTomtom[i] && !Global.isTomtomDead[i], Global.tomtomTF[i]);
            Near(Global.isExistSnake[i] && !Global.isDeadSnake[i], Global.snakeTF[i]);
            Near(Global.isExistDragon[i] && !Global.isDeadDragon[i], Global.dragonTF[i]);
            Near(Global.isExistBoomMain[i] && !Global.isBoomMainDead[i], Global.boomMainTF[i]);
        }
        Near(Global.isExistBo && !Global.isBoDead, Global.boTF);
        Near(Global.isExistBoomerang && !Global.isBoomerangDead, Global.boomerangTF);
        Near(Global.isExistJabber && !Global.isJabberDead, Global.jabberTF);
        Near(Global.isExistMagician && !Global.isMagicianDead, Global.magicianTF);
        Near(Global.isExistMrx && !Global.isMrxDead, Global.mrxTF);
        return best;
    }
}
