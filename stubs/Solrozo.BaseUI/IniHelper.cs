// Stand-in for Solrozo.BaseUI (the CAM engine's base user-interface and kernel helpers), which no registry serves: only what the CAM wrapper calls.
namespace Solrozo.NetKernel
{
    /// <summary>The engine's ini file (wpm.ini), which the wrapper reads through WpmIni.</summary>
    public static class IniHelper
    {
        public static WpmIniFile WpmIni { get; } = new WpmIniFile();

        /// <summary>The engine's configuration file (the same ini file).</summary>
        public static string ConfigurationIniFileLocation => WpmIni.Filename;
    }
}
