// Stand-in for the engine's Resources: a model path loads the blank placeholder
// Resources/<path>.prefab beside the program, as a prefab with an Animation; a path with no
// placeholder loads null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out GameObject g)) return g;
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) return null;
            g = Engine.Prefab(Path.GetFileName(path));
            g.AddComponent<Animation>();
            loaded[path] = g;
            return g;
        }
    }

}
