// Stand-in for Unity's PlayerPrefs: keys with int, float or string values, kept in a text file
// (the path in PLAYERPREFS_PATH, else playerprefs.txt in the current folder) so a save outlives
// the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> sValues;
        private static string sPath;

        private static Dictionary<string, string> Values
        {
            get
            {
                string tPath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(Environment.CurrentDirectory, "playerprefs.txt");
                if (sValues == null || tPath != sPath)
                {
                    sPath = tPath;
                    sValues = File.Exists(tPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(tPath)) : new Dictionary<string, string>();
                }
                return sValues;
            }
        }

        private static void Set(string tKey, string tValue)
        {
            Values[tKey] = tValue;
            // Every set writes the whole file at once. Unity keeps changes in memory and writes
            // them on Save or when the application quits.
            Save();
        }

        private static string Get(string tKey, char tType)
        {
            return Values.TryGetValue(tKey, out string tValue) && tValue[0] == tType ? tValue.Substring(1) : null;
        }

        public static void SetInt(string key, int value) => Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, "s" + value);

        public static int GetInt(string key, int defaultValue = 0)
        {
            string tValue = Get(key, 'i');
            return tValue == null ? defaultValue : int.Parse(tValue, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string tValue = Get(key, 'f');
            return tValue == null ? defaultValue : float.Parse(tValue, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, 's') ?? defaultValue;
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(sPath, JsonSerializer.Serialize(Values));
        }
    }
}
