namespace GarteVia.Core;

public static class ApiRoutes
{
	/// <summary>
	/// The namespace under which the backends stand; a backend's name is its namespace without it.
	/// </summary>
	public const string Root = "GarteVia";
}
