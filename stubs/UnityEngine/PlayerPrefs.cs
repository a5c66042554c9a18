// Stand-in for the engine's PlayerPrefs: kept in a plain text file, one "key=value" a line, so
// that unlocks last between runs.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file, in the current folder.</summary>
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> d = new Dictionary<string, int>();
            if (!File.Exists(path)) return d;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) d[line.Substring(0, eq)] = v;
            }
            return d;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> d = Read();
            d[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in d) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out int v) ? v : defaultValue;
        }
    }
}
