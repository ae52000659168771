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
    }
}
