namespace GarteVia.Core;

public static class BackendManagementConstants
{
	public const string LoadingAndRegisteringApplicationEventHooks = "Loading and registering the application event hooks";
}
