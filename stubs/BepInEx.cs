// Stand-in for BepInEx, the mod loader: the plugin's base class and attributes (loading itself is the example's part),
// and a small working config file that reads and writes plain text settings as BepInEx's config files do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace BepInEx
{
    /// <summary>
    /// This stub gives plugins no Config, Logger or Info property, unlike BepInEx's
    /// BaseUnityPlugin.
    /// </summary>
    public class BaseUnityPlugin : MonoBehaviour
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// The arguments are dropped here, while BepInEx keeps them as the attribute's GUID, Name
        /// and Version.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }

        public enum DependencyFlags
        {
            HardDependency = 1
        }
    }

    public static class Paths
    {
        /// <summary>
        /// Here the path is a fixed relative one, resolved against the working directory, and
        /// anyone may set it. BepInEx sets it itself, under the game's folder.
        /// </summary>
        public static string ConfigPath { get; set; } = Path.Combine("BepInEx", "config");
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
        private readonly string configFilePath;
        private readonly Dictionary<(string Section, string Key), string> savedValues = new Dictionary<(string Section, string Key), string>();
        private readonly Dictionary<(string Section, string Key), (object Entry, string Description)> entries = new Dictionary<(string Section, string Key), (object Entry, string Description)>();

        public ConfigFile(string configPath)
        {
            configFilePath = configPath;
            if (!File.Exists(configPath))
                return;
            string section = "";
            foreach (string line in File.ReadAllLines(configPath).Select(text => text.Trim()))
            {
                // Every '#' line is skipped, so the "Setting type" and "Default value" comments in
                // BepInEx's own files are ignored. This stub writes only a one-line description.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2);
                else if (!line.StartsWith("#") && line.Contains("="))
                {
                    string[] setting = line.Split('=', 2);
                    savedValues[(section, setting[0].Trim())] = setting[1].Trim();
                }
            }
        }

        public ConfigEntry<T> Bind<T>(ConfigDefinition configDefinition, T defaultValue, ConfigDescription configDescription)
        {
            var setting = (configDefinition.Section, configDefinition.Key);
            if (entries.TryGetValue(setting, out var bound))
                return (ConfigEntry<T>)bound.Entry;
            ConfigEntry<T> entry = new ConfigEntry<T> { Value = defaultValue };
            if (savedValues.TryGetValue(setting, out string saved))
            {
                try
                {
                    entry.Value = (T)Convert.ChangeType(saved, typeof(T), CultureInfo.InvariantCulture);
                }
                catch (Exception exception) when (exception is FormatException || exception is OverflowException)
                {
                }
            }
            entries[setting] = (entry, configDescription.Description);
            savedValues[setting] = entry.Value is bool flag ? (flag ? "true" : "false") : Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
            Save();
            return entry;
        }

        private void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (var section in savedValues.GroupBy(setting => setting.Key.Section))
            {
                text.AppendLine($"[{section.Key}]");
                foreach (var setting in section)
                {
                    if (entries.TryGetValue(setting.Key, out var bound) && bound.Description != "")
                        text.AppendLine("# " + bound.Description);
                    text.AppendLine($"{setting.Key.Key} = {setting.Value}");
                }
                text.AppendLine();
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(configFilePath)));
            File.WriteAllText(configFilePath, text.ToString());
        }
    }

    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }

    public class ConfigDefinition
    {
        public ConfigDefinition(string section, string key)
        {
            Section = section;
            Key = key;
        }

        public string Section { get; }

        public string Key { get; }
    }

    public class ConfigDescription
    {
        public ConfigDescription(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
