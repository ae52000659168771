// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace Solrozo.NetKernel.IniFile
{
    /// <summary>
    /// Reads and writes ini files (section, key, value): through its static members (values set in memory come before the
    /// file's), or as one file opened, changed and saved (the 4.0.2 engine's form).
    /// </summary>
    public class IniFile
    {
        private readonly string filePath;
        private readonly List<KeyValuePair<string, Dictionary<string, string>>> sections = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public IniFile(string filePath)
        {
            this.filePath = filePath;
            string section = "";
            if (File.Exists(filePath))
                foreach (var raw in File.ReadAllLines(filePath))
                {
                    var line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]")) { section = line.Substring(1, line.Length - 2); continue; }
                    int eq = line.IndexOf('=');
                    if (eq > 0) SetValue(section, line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
                }
        }

        private Dictionary<string, string> Section(string section, bool create)
        {
            foreach (var s in sections) if (string.Equals(s.Key, section ?? "", StringComparison.OrdinalIgnoreCase)) return s.Value;
            if (!create) return null;
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            sections.Add(new KeyValuePair<string, Dictionary<string, string>>(section ?? "", values));
            return values;
        }

        public bool HasSection(string section) => Section(section, false) != null;

        public string GetValue(string section, string key) => Section(section, false) is Dictionary<string, string> values && values.TryGetValue(key, out var value) ? value : string.Empty;

        public void SetValue(string section, string key, string value) => Section(section, true)[key] = value;

        public void Save()
        {
            var lines = new List<string>();
            foreach (var s in sections)
            {
                if (s.Key.Length > 0) lines.Add("[" + s.Key + "]");
                foreach (var v in s.Value) lines.Add(v.Key + "=" + v.Value);
            }
            var folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(filePath, lines);
        }

        private static readonly Dictionary<string, string> specificValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void ClearSpecificValueList()
        {
            lock (specificValues) { specificValues.Clear(); }
        }

        public static void SetSpecificValue(string category, string key, string value)
        {
            lock (specificValues) { specificValues[category + "|" + key] = value; }
        }

        public static string Read(string category, string key, string filePath)
        {
            lock (specificValues)
            {
                if (specificValues.TryGetValue(category + "|" + key, out var value)) return value;
            }
            if (!File.Exists(filePath)) return null;
            string section = null;
            foreach (var raw in File.ReadAllLines(filePath))
            {
                var line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { section = line.Substring(1, line.Length - 2); continue; }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(section, category, StringComparison.OrdinalIgnoreCase) && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return null;
        }

        /// <summary>Writes one value into the file's section (the file and section are made when missing); nonzero when written.</summary>
        public static int WritePrivateProfileString(string category, string key, string value, string filePath)
        {
            var lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
            int sectionAt = lines.FindIndex(l => string.Equals(l.Trim(), "[" + category + "]", StringComparison.OrdinalIgnoreCase));
            if (sectionAt < 0) { lines.Add("[" + category + "]"); sectionAt = lines.Count - 1; }
            int at = sectionAt + 1;
            for (; at < lines.Count && !lines[at].Trim().StartsWith("["); at++)
            {
                int eq = lines[at].IndexOf('=');
                if (eq > 0 && string.Equals(lines[at].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[at] = key + "=" + value;
                    File.WriteAllLines(filePath, lines);
                    return 1;
                }
            }
            lines.Insert(at, key + "=" + value);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
            File.WriteAllLines(filePath, lines);
            return 1;
        }
    }
}
