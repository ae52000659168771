/*
 * Startup options visible only inside this assembly: a flag for authenticating at startup, an API
 * key, a user name and password, and a theme name, all off or empty by default.
 */
namespace GarteVia.Core.Settings;

internal class StartupSettings
{
    internal const string Section = "Startup";

    internal bool AuthenticationAtStartup { get; init; } = false;
    internal string ApiKey { get; init; } = string.Empty;
    internal string UserName { get; init; } = string.Empty;
    internal string UserPassword { get; init; } = string.Empty;
    internal string ScalarTheme { get; init; } = string.Empty;
}
