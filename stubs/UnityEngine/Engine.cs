// Stand-in for the engine's player loop, which the real engine hides: the host builds the scene
// and calls Frame() once a frame. Also Time, Screen and Application.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<(GameObject obj, float due)> doomed = new List<(GameObject, float)>();
        static float now;

        /// <summary>The objects in the scene, in the order they came.</summary>
        public static IReadOnlyList<GameObject> objects => scene;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>An asset: not in the scene, its scripts don't run; Instantiate copies it in.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>Empties the scene, the clock and the input, for a fresh start.</summary>
        public static void Reset()
        {
            scene.Clear();
            doomed.Clear();
            now = 0;
            quit = false;
            Input.Feed(new Touch[0]);
            GUI.drawn.Clear();
        }

        /// <summary>
        /// One frame: Start for each behaviour not yet started, Update on each, clips advance,
        /// OnGUI on each, then the frame's Destroys take effect.
        /// </summary>
        public static void Frame()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in scene)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour b) live.Add(b);
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live) Send(b, "Update");
            foreach (GameObject g in scene.ToArray())
            {
                g.GetComponent<Animation>()?.Advance(Time.deltaTime);
                g.GetComponent<AudioSource>()?.Advance(Time.deltaTime);
            }
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in live) Send(b, "OnGUI");
            now += Time.deltaTime;
            foreach ((GameObject obj, float due) d in doomed.ToArray())
            {
                if (d.due <= now + 1e-4f)
                {
                    doomed.Remove(d);
                    scene.Remove(d.obj);
                }
            }
        }

        internal static void Doom(GameObject g, float t)
        {
            if (scene.Contains(g) && !doomed.Exists(d => d.obj == g)) doomed.Add((g, now + t));
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60f;
    }

    public static class Screen
    {
        public static int width => 1136;
        public static int height => 640;
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        /// <summary>The host says which platform it is.</summary>
        public static RuntimePlatform platform { get; set; }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }
}
