/*
 * Collects .NET Framework registry readings into a map keyed by registry path, where each inner
 * map holds a "Release" entry only when the lookup returned a non-empty string. GetFrameworks
 * calls GetFramework once per location in a fixed order, and each call adds its own entry before
 * reading, so every queried location appears even when it has no data.
 */
using System.Collections.Generic;

namespace Jalvavel.DiagnosticInfo
{
    public static class NetFramework
    {
        /// <summary>
        /// Get different .net Framework values from the registry
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> GetFrameworks()
        {
            Dictionary<string, Dictionary<string, string>> frameworks = new Dictionary<string, Dictionary<string, string>>();

            GetFramework(frameworks, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4");
            GetFramework(frameworks, @"SOFTWARE\Microsoft\Updates\Microsoft .NET Framework 4.8.1");
            GetFramework(frameworks, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
            // Both 4.7.2 calls share one key and differ only in the value, which keeps their outer
            // keys distinct, for example "SOFTWARE\Microsoft\Updates\Microsoft .NET Framework
            // 4.7.2\4.7.2.amd64FOD~10".
            GetFramework(frameworks, @"SOFTWARE\Microsoft\Updates\Microsoft .NET Framework 4.7.2", @"4.7.2.amd64FOD~10");
            GetFramework(frameworks, @"SOFTWARE\Microsoft\Updates\Microsoft .NET Framework 4.7.2", @"4.7.2.amd64LP~11");

            return frameworks;

        }


        /// <summary>
        /// Add the .net Framework value to the target dictionary
        /// </summary>
        /// <param name="target">Adds the Framework info to this dictionary</param>
        /// <param name="regKey">registry key</param>
        /// <param name="value">value</param>
        private static void GetFramework(Dictionary<string, Dictionary<string, string>> target, string regKey, string value = null)
        {
            string res = null;
            string regKeyReducted = @"%system_MACHINE%\" + regKey;
            if (!string.IsNullOrEmpty(value))
            { regKeyReducted = regKeyReducted + @"\" + value; }
            string framworkName = string.IsNullOrEmpty(value) ? regKey : regKey + @"\" + value;

            // Add throws on a repeated key, so each call needs a distinct key and value pair.
            target.Add(framworkName, new Dictionary<string, string>());
            res = Win32.GetLocalMachineKeyValue(regKeyReducted, "Release");
            if (string.IsNullOrEmpty(res) == false)
            {
                target[framworkName].Add(@"Release", res);
            }
        }
    }
}
