using GarteVia.Core.Settings;

namespace GarteVia.Core;

/// <summary>
/// Keys, commands and log texts that a backend uses while it loads its settings and starts.
/// </summary>
public static class ApplicationConstants
{
	public const string BackendEnvironmentVariablesKeyPrefix = Program.Namespace + "_";
	public const string BackendBaseConfigurationSectionName = BackendsSettings.Section;
	public const string ApplicationUrlsEnvironmentVariableKey = "ASPNETCORE_URLS";
	public const string BrowserUrlEnvironmentVariableKey = "browserUrl";
	public const string WorkingDirectory = "Working directory: ";
	public const string PopulatingBackendSettings = "Populating the backend settings";
	public const string BackendSettingsPopulationComplete = "Backend settings populated";
	public const string WindowsLinuxBrowserProcessInfoCommand = "cmd";
	public const string WindowsBrowserProcessInfoArgumentsPrefix = "/c start ";
	public const string XdgGnomeBrowserProcessInfoCommand = "xdg-open";
	public const string MacOsBrowserProcessInfoCommand = "open";
}
