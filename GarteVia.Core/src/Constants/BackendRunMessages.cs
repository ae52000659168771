namespace GarteVia.Core;

/// <summary>
/// Log texts of a backend's start and stop.
/// </summary>
public static class BackendRunMessages
{
	public const string LoadingSettings = "Loading the settings";
	public const string CheckingAuthenticationAtStartup = "Checking the authentication at startup";
	public const string RegisteringMiddlewares = "Registering the middlewares";
	public const string GetDatabaseServerConfigurationSettings = "Setting the database server configuration";
	public const string GetLicenseServerConfigurationSettings = "Setting the license server configuration";
	public const string BackendRunApplicationStarted = "Application started";
	public const string BackendRunApplicationStopping = "Application stopping";
	public const string BackendRunApplicationStopped = "Application stopped";
}
