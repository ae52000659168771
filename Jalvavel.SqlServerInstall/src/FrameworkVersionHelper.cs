using Microsoft.Win32;

namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// Reads which .NET Framework versions are installed, from the setup keys that the framework
    /// installers write.
    /// </summary>
    public static class FrameworkVersionHelper
    {
        private const string NdpKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";

        /// <summary>
        /// True when the version's setup key says it is installed; from 4.5 on, when the installed
        /// 4.x release number is at least the version's own.
        /// </summary>
        public static bool IsIstalled(FrameworkVersion version)
        {
            int release = GetMinimumRelease(version);
            if (release > 0)
                return GetValue(@"v4\Full", "Release") >= release;

            return GetValue(GetSubKey(version), "Install") == 1;
        }

        /// <summary>
        /// Installed service pack number of the version, 0 when none is recorded.
        /// </summary>
        public static int GetSevicePack(FrameworkVersion version)
        {
            if (GetMinimumRelease(version) > 0)
                return 0;

            return GetValue(GetSubKey(version), "SP");
        }

        private static string GetSubKey(FrameworkVersion version)
        {
            switch (version)
            {
                case FrameworkVersion.V2: return "v2.0.50727";
                case FrameworkVersion.V3: return "v3.0";
                case FrameworkVersion.V35: return "v3.5";
                case FrameworkVersion.V4Client: return @"v4\Client";
                default: return @"v4\Full";
            }
        }

        // Release numbers that the 4.5 and later installers write under v4\Full.
        private static int GetMinimumRelease(FrameworkVersion version)
        {
            switch (version)
            {
                case FrameworkVersion.V4_5: return 378389;
                case FrameworkVersion.V4_5_1: return 378675;
                case FrameworkVersion.V4_5_2: return 379893;
                case FrameworkVersion.V4_6: return 393295;
                case FrameworkVersion.V4_6_1: return 394254;
                default: return 0;
            }
        }

        private static int GetValue(string subKey, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(NdpKey + subKey))
            {
                object value = key?.GetValue(name);
                return value is int ? (int)value : 0;
            }
        }
    }
}
