namespace GarteVia.Core;

/// <summary>
/// Errors and warnings of a backend's start.
/// </summary>
public static class BackendRunErrorMessages
{
	public const string BackendNotFullyInitialized = "The backend is not fully initialized.";
	public const string WebApplicationInstanceNull = "The web application instance is null.";
	public const string BackendRunAuthenticationAtStartupWarning = "Authentication at startup is asked for, but no API key is set.";
	public const string DatabaseConfigurationInformationNotProvided = "The database server, name, user and password must all be given.";
	public const string LicenseServerConfigurationInformationNotProvided = "The license server must be given.";
}
