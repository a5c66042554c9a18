// The host's part of the frames: runs them from typed commands, feeding touches and keys, and
// prints the screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Turns typed commands into engine frames and prints what the engine holds. Run splits a line into
/// words, and each input command goes through Frame, which passes touches and keys to Input.Feed
/// and then runs one Engine.Frame, doing nothing once the game has quit. A tap is two frames, a
/// hold is its count plus one, and a wait is empty frames. Show prints this frame's GUI draws,
/// every scene object with its playing clip, and the first object's audio.
/// </summary>
public static class Host
{
    /// <summary>Runs one command line; false once the game has quit.</summary>
    public static bool Run(string line, TextWriter output)
    {
        // A null separator splits on any whitespace and drops empty words, so "  tap 5 9 " gives
        // three words.
        string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return !Engine.quit;
        switch (w[0])
        {
            case "tap":
                // GUI.Button fires only on an Ended touch, so a tap needs this second frame.
                Frame(Touches(w, TouchPhase.Began));
                Frame(Touches(w, TouchPhase.Ended));
                break;
            case "hold":
                int held = int.Parse(w[3]);
                // "hold 100 200 3" runs Began, Stationary, Stationary, then Ended: four frames.
                for (int i = 0; i < held && !Engine.quit; i++) Frame(Touches(w, i == 0 ? TouchPhase.Began : TouchPhase.Stationary));
                Frame(Touches(w, TouchPhase.Ended));
                break;
            case "wait":
                int frames = int.Parse(w[1]);
                for (int i = 0; i < frames && !Engine.quit; i++) Frame(new Touch[0]);
                break;
            case "key":
                Frame(new Touch[0], Enum.Parse<KeyCode>(w[1]));
                break;
            case "show":
                Show(output);
                break;
            default:
                output.WriteLine("unknown command: " + w[0]);
                break;
        }
        return !Engine.quit;
    }

    static void Frame(Touch[] touches, params KeyCode[] keys)
    {
        if (Engine.quit) return;
        Input.Feed(touches, keys);
        Engine.Frame();
    }

    static Touch[] Touches(string[] w, TouchPhase phase)
    {
        // Invariant culture parses "1.5" the same under any locale. The y value counts from the
        // bottom, since GUI.Button flips it against Screen.height.
        Vector2 at = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
        return new[] { new Touch { position = at, phase = phase } };
    }

    /// <summary>The last frame's draws, the scene's objects, the music and the last sound effect.</summary>
    public static void Show(TextWriter output)
    {
        output.WriteLine("screen:");
        foreach ((Rect rect, string what) d in GUI.drawn) output.WriteLine("  " + d.rect + " " + d.what);
        output.WriteLine("objects:");
        foreach (GameObject g in Engine.objects)
        {
            output.WriteLine("  " + g.name + " " + g.transform.position + " " + g.GetComponent<Animation>()?.playingClip);
        }
        // Scene adds the camera first, so index 0 is the object carrying the AudioSource.
        AudioSource audio = Engine.objects[0].GetComponent<AudioSource>();
        output.WriteLine("audio: " + (audio != null && audio.isPlaying ? audio.clip.name : "none") + ", last effect: " + audio?.lastOneShot?.name);
    }
}
