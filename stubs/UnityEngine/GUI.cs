// Stand-in for the engine's immediate GUI: what is drawn this frame is recorded (the screen),
// and a button is pressed when a touch ends inside it. GUI rects have their origin top-left.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public static class GUI
    {
        /// <summary>This frame's draws, in order: the rect and the texture's or button's name.</summary>
        public static readonly List<(Rect rect, string what)> drawn = new List<(Rect, string)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add((position, image?.name));
        }

        public static bool Button(Rect position, string text)
        {
            drawn.Add((position, "button " + text));
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return true;
            }
            return false;
        }
    }
}
