using System;
using System.Collections;
using System.IO;
using System.Text;

namespace QuavoRio.ExportXML
{
    /// <summary>
    /// Classe de gestion des fichiers Inifile
    /// This class uses objects of the Section class
    /// </summary>
    internal class IniFile
    {
        private const string newline = "\r\n";
        private string sFileName;
        private bool bMerged;

        /// <summary>
        /// Collection of existing sections in this Inifile
        /// </summary>
        private Hashtable Sections = new Hashtable();

        /// <summary>
        /// Returns a section, creating it when it does not exist
        /// </summary>
        private Section this[string section]
        {
            get
            {
                if (!this.Sections.ContainsKey(section))
                {
                    this.AddSection(section);
                }
                return (Section)this.Sections[section];
            }
            set
            {
                if (!this.Sections.ContainsKey(section))
                {
                    this.AddSection(section);
                }
                this.Sections[section] = value;
            }
        }

        /// <summary>
        /// Intanciates a new instance of the class
        /// </summary>
        public IniFile()
        {
        }

        /// <summary>
        /// Intanciates a new instance of the class
        /// </summary>
        public IniFile(string fileName)
        {
            this.Load(fileName);
        }

        /// <summary>
        /// Create a new section
        /// </summary>
        /// <param name="section">Name of the section</param>
        public void AddSection(string section)
        {
            if (!this.Sections.ContainsKey(section))
            {
                this.Sections.Add(section, new Section());
            }
        }

        /// <summary>
        /// Create a new section if it does not exist and sets a key in it
        /// </summary>
        /// <param name="section">Name of the section</param>
        public void AddSection(string section, string key, string value)
        {
            this.AddSection(section);
            ((Section)this.Sections[section]).SetKey(key, value);
        }

        /// <summary>
        /// Removes a section from class
        /// </summary>
        /// <param name="section">Name of the section</param>
        public void RemoveSection(string section)
        {
            if (this.Sections.ContainsKey(section))
            {
                this.Sections.Remove(section);
            }
        }
        public void SetValue(string section, string key, string value)
        {
            this[section].SetKey(key, value);
        }

        public void SetValue(string section, string key, double value)
        {
            var s = Conversion.ToString(value);
            this[section].SetKey(key, s);
        }

        public string GetValue(string section, string key, object defaut)
        {
            // Reading through the indexers creates the section and the key when absent, so a
            // lookup alone adds entries that a later Save writes out.
            var t = this[section][key];
            // An empty stored value counts as missing: the default replaces it in memory, so it is
            // written on the next save.
            if (t == "")
            {
                this[section][key] = defaut.ToString();
                return defaut.ToString();
            }
            return t;
        }

        public string GetValue(string section, string key)
        {
            return this.GetValue(section, key, "");
        }

        public double GetDblValue(string section, string key, double defaut)
        {
            double val = 0;
            // The default is also stored as text, so it round-trips through the same Conversion
            // parsing as a value read from disk.
            var sval = this.GetValue(section, key, defaut);
            // -1 serves as a sentinel for a failed parse; a stored value of exactly -1 also takes
            // the second parse with the caller's default.
            val = Conversion.ToDouble(sval, default, -1);
            if (val == -1) val = Conversion.ToDouble(sval, true, defaut);
            return val;
        }

        public double GetDblValue(string section, string key)
        {
            return this.GetDblValue(section, key, 0);
        }

        /// <summary>
        /// Save file
        /// </summary>
        public void Save()
        {
            // Save does nothing on an instance that was never given a file name.
            if (!string.IsNullOrEmpty(this.sFileName))
            {
                this.Save(this.sFileName);
            }
        }

        public void SaveIfMerged()
        {
            if (this.bMerged)
            {
                this.Save();
            }
        }

        public void Save(string fileName)
        {
            Section section = null;
            // false truncates the file; the whole content is rewritten from memory each time.
            StreamWriter sw = new StreamWriter(fileName, false);
            // Hashtable order is not insertion order, so sections and keys may be written in a
            // different order from the file they were read from.
            foreach (var s_ in this.Sections.Keys)
            {
                section = (Section)this.Sections[s_.ToString()];
                sw.Write($"[{s_}]{"\r\n"}");
                foreach (var k_ in section.Keys)
                {
                    string key = (string)k_;
                    sw.Write($@"{key}={section[key]}{"\r\n"}");
                }
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Load a file
        /// </summary>
        /// <param name="fileName">Path of the file to load</param>
        public void Load(string fileName)
        {
            // The name is kept even when the file does not exist, so Save later creates it.
            this.sFileName = fileName;
            if (System.IO.File.Exists(fileName)) this.LoadFile(fileName);
        }

        /// <summary>
        /// bMerged is set only when the merged file was both read and deleted; a failed delete
        /// leaves the flag unchanged, so SaveIfMerged skips the save.
        /// </summary>
        public void Merge(string fileName)
        {
            if (System.IO.File.Exists(fileName))
            {
                bool ok = true;
                this.LoadFile(fileName);
                try
                {
                    System.IO.File.Delete(fileName);
                }
                catch
                {
                    ok = false;
                }
                if (ok) this.bMerged = true;
            }
        }

        /// <summary>
        /// Private memeber to Load Data in Inifile
        /// </summary>
        /// <param name="path">Path of the file to load</param>
        private void LoadFile(string path)
        {
            string[] lines = null;
            string sectionName = null;
            int index = default;
            string line = null;
            string[] parts = null;

            // FileMode.OpenOrCreate means a path that vanished after the existence check is
            // created empty here rather than throwing. Text is decoded as UTF-8.
            StreamReader sr = new StreamReader(System.IO.File.Open(path, FileMode.OpenOrCreate), Encoding.UTF8);

            // Splitting on both '\r' and '\n' turns each CRLF into a line plus an empty string;
            // the empty strings are skipped below.
            lines = sr.ReadToEnd().Split('\r', '\n');
            // Key lines that appear before any section header are stored under the section named
            // "".
            sectionName = "";
            for (index = 0; index < lines.Length; index++)
            {
                line = lines[index];
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // A header such as "[Export]" yields "Export"; a repeated header reuses the
                    // existing section, so its keys merge.
                    sectionName = line.Substring(1, line.Length - 2);
                    this.AddSection(sectionName);
                }
                else if (line != "")
                {
                    var sep = new char[] { '=' };
                    // Split count 2 keeps any further '=' inside the value: "a=b=c" gives key "a"
                    // and value "b=c". A line without '=' becomes a key with an empty value.
                    parts = line.Split(sep, 2);
                    if (parts.Length > 1) this[sectionName].SetKey(parts[0], parts[1]);
                    else this[sectionName].SetKey(parts[0], string.Empty);
                }
            }
            sr.Close();
        }
    }
}
