// Stand-in for the engine: PlayerPrefs in memory; where PLAYERPREFS names a file, read from it on first use and written to it on Save, one key a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Values reach a file only when Save is called with PLAYERPREFS set, whereas Unity also writes
    /// its preferences to disk on its own when the application quits.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        // "int coins 150" or "string differnce 1.00:00:00"
                        var parts = line.Split(' ', 3);
                        if (parts.Length < 3) continue;
                        values[parts[1]] = parts[0] == "int" && int.TryParse(parts[2], out int i) ? i : parts[2];
                    }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            string file = Environment.GetEnvironmentVariable("PLAYERPREFS");
            if (string.IsNullOrEmpty(file)) return;
            File.WriteAllLines(file, Values.Select(kv => (kv.Value is int ? "int " : "string ") + kv.Key + " " + kv.Value));
        }
    }
}
