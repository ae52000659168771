using Microsoft.Win32;

namespace Jalvavel.DiagnosticInfo
{
    /// <summary>
    /// Registry reads for the diagnostic pages. A key path starts with a hive placeholder such as
    /// "%system_MACHINE%\", which stands for HKEY_LOCAL_MACHINE.
    /// </summary>
    public static class Win32
    {
        private const string LocalMachinePrefix = @"%system_MACHINE%\";

        /// <summary>
        /// Returns the value's text, or null when the key or the value does not exist or cannot be
        /// read.
        /// </summary>
        public static string GetLocalMachineKeyValue(string regKey, string valueName)
        {
            string path = regKey;
            if (path.StartsWith(LocalMachinePrefix, System.StringComparison.OrdinalIgnoreCase))
                path = path.Substring(LocalMachinePrefix.Length);
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path, false))
                {
                    object value = key?.GetValue(valueName);
                    return value?.ToString();
                }
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
