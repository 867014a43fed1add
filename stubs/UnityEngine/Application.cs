// Stand-in for the Unity engine: the application, PlayerPrefs and Debug, written from TelneDor's
// callers. PlayerPrefs are kept as NAME=value lines in a text file beside the running program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // ---------------------------------------------------------------------------
    public static class Application
    {
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
        // ---------------------------------------------------------------------------
        public static void Quit()
        {
            // Returns after sending OnApplicationQuit to each awake behaviour and saving the
            // prefs, so the program keeps running; Unity's Quit ends the player instead.
            foreach (MonoBehaviour behaviour in MonoBehaviour.live.ToArray())
                behaviour.Send("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    // ---------------------------------------------------------------------------
    public static class PlayerPrefs
    {
        static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;
        // ---------------------------------------------------------------------------
        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int split = line.IndexOf('=');
                            if (split > 0)
                                values[line.Substring(0, split)] = line.Substring(split + 1);
                        }
                }
                return values;
            }
        }
        // ---------------------------------------------------------------------------
        public static string GetString(string key)
        {
            return GetString(key, string.Empty);
        }
        // ---------------------------------------------------------------------------
        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }
        // ---------------------------------------------------------------------------
        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }
        // ---------------------------------------------------------------------------
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : defaultValue;
        }
        // ---------------------------------------------------------------------------
        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    // ---------------------------------------------------------------------------
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
