using System.Reflection;

namespace Jalvavel.Logic.Objects
{
    /// <summary>
    /// The names of the running program that the local settings are stored under: the settings
    /// folder is the application name under the user's application-data folder, and a backend
    /// service reads its own settings file. The host program sets them at start.
    /// </summary>
    public sealed class ApplicationConfig
    {
        public static ApplicationConfig Instance { get; } = new ApplicationConfig();

        /// <summary>
        /// The name of the running program; the entry assembly's name until the host sets it.
        /// </summary>
        public string ApplicationName { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name;

        /// <summary>
        /// The local settings file of a backend service.
        /// </summary>
        public string BackendLocalSettingsFile { get; set; }
    }
}
