/*
 * Keeps the plug-in's string settings in one JSON file with no copy in memory. Every call takes
 * one lock and reads the whole file again, and SetValue rewrites the whole file. A value set in
 * this process is therefore seen by the next read, and concurrent read-modify-write calls within
 * the process do not lose each other's keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Router.LocalValus
{
    /// <summary>
    /// The plug-in's local settings container: string values by key, kept as a JSON file in the
    /// LanbeVik folder of the user's local application data. A missing key reads as "".
    /// </summary>
    public static class RWLocalValue
    {
        private static readonly string SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LanbeVik", "LocalSettings.json");
        private static readonly object SettingsLock = new object();

        /// <summary>
        /// A missing file gives an empty dictionary, so a first run or a run after DeleteContainer
        /// reads as if no keys were set.
        /// </summary>
        private static Dictionary<string, string> Load()
        {
            if (!File.Exists(SettingsPath))
                return new Dictionary<string, string>();
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(SettingsPath));
        }

        public static bool HasValue(string key)
        {
            lock (SettingsLock)
            {
                return Load().ContainsKey(key);
            }
        }

        public static string GetValue(string key)
        {
            lock (SettingsLock)
            {
                string value;
                // A missing key and a key stored as "" both give "", so only HasValue tells them
                // apart.
                return Load().TryGetValue(key, out value) ? value : "";
            }
        }

        public static void SetValue(string key, string value)
        {
            lock (SettingsLock)
            {
                Dictionary<string, string> values = Load();
                values[key] = value;
                // The LanbeVik folder may not exist before the first write. Creating it is a no-op
                // when it does.
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
                File.WriteAllText(SettingsPath, JsonConvert.SerializeObject(values));
            }
        }

        /// <summary>
        /// After this, HasValue is false and GetValue is "" for every key until the next SetValue
        /// writes the file again.
        /// </summary>
        public static void DeleteContainer()
        {
            lock (SettingsLock)
            {
                if (File.Exists(SettingsPath))
                    File.Delete(SettingsPath);
            }
        }
    }
}
