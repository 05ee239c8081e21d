// Stand-in for the Unity engine: PlayerPrefs kept in a plain key=value file, named by the
// environment variable UNITY_PLAYERPREFS, else PlayerPrefs.txt in the working directory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> data;

        internal static string Path
        {
            get { return System.IO.Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt"); }
        }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                    if (File.Exists(Path))
                    {
                        foreach (string line in File.ReadAllLines(Path).Where(l => l.Contains('=')))
                        {
                            data[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                        }
                    }
                }
                return data;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key)
        {
            return Data.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Data[key] = value;
            // Every set writes the whole file at once; Unity keeps changes in memory until Save is
            // called or the application quits.
            Save();
        }

        public static void Save()
        {
            File.WriteAllLines(Path, Data.Select(p => p.Key + "=" + p.Value));
        }
    }
}
