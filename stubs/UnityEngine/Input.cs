// Stand-in for the engine's Input: the touches and keys that the host feeds for the frame.
// Touch positions have the engine's origin, the screen's bottom-left.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended
    }

    public enum KeyCode
    {
        Escape = 27,
        Home = 278,
        Menu = 319
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>What the host feeds for the next frame; it stays until fed again.</summary>
        public static void Feed(Touch[] touches, params KeyCode[] down)
        {
            current = touches;
            keys.Clear();
            keys.UnionWith(down);
        }

        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }
}
