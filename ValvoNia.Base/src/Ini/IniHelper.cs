using System.IO;

namespace ValvoNia.Base.Ini
{
    /// <summary>
    /// Writes single keys of INI files, in the manner of the Windows WritePrivateProfileString, through IniFile.
    /// </summary>
    public static class IniHelper
    {
        /// <summary>
        /// Sets the key of the section in the file (created when missing) and saves the file.
        /// Returns false when the existing file cannot be read or the file cannot be written.
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string filePath)
        {
            IniFile iniFile = new IniFile();
            if (File.Exists(filePath) && !iniFile.Open(filePath))
                return false;
            iniFile.SetString(section, key, value);
            return iniFile.SaveAs(filePath);
        }

        /// <summary>
        /// Reads the key of the section in the file into the buffer, in the manner of the Windows GetPrivateProfileString
        /// (the default value when the file or the key is missing, cut to size - 1 characters); returns the length read.
        /// Written from Jalvavel.Processes.Plm's MinosseProgram (082), which restores its ini values with it.
        /// </summary>
        public static uint GetPrivateProfileString(string section, string key, string defaultValue, System.Text.StringBuilder returnedString, uint size, string filePath)
        {
            IniFile iniFile = new IniFile();
            string value = File.Exists(filePath) && iniFile.Open(filePath) ? iniFile.GetString(section, key, defaultValue) : defaultValue;
            value = value ?? string.Empty;
            if (size > 0 && value.Length > size - 1)
                value = value.Substring(0, (int)size - 1);
            returnedString.Clear();
            returnedString.Append(value);
            return (uint)value.Length;
        }
    }
}
