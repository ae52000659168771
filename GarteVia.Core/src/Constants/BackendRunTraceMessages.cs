namespace GarteVia.Core;

/// <summary>
/// Trace texts of the steps that register a backend's services.
/// </summary>
public static class BackendRunTraceMessages
{
	public const string BackendRegisterServices = "Registering the backend services";
	public const string BackendAddDatabaseServices = "Adding the database services";
	public const string BackendConfigureDatabaseServices = "Configuring the database services";
	public const string BackendCannotBeConfiguredBecauseOfBuilderNullInstance = "The backend cannot be configured: the builder is null.";
}
