// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
using System;
using System.IO;

namespace Solrozo.NetKernel
{
    /// <summary>The engine's ini file: its path and its values, read from the file (with the values set in memory first).</summary>
    public class WpmIniFile
    {
        /// <summary>The engine's ini file, in the user's application data (chosen).</summary>
        public string Filename => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Solrozo", "wpm.ini");

        public bool DoesParameterExist(string category, string key) => this[category, key] != null;

        public string this[string category, string key] => IniFile.IniFile.Read(category, key, Filename);
    }
}
