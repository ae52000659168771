namespace GarteVia.Core;

/// <summary>
/// The program that the backends make up; its namespace prefixes the environment variables that
/// override their settings.
/// </summary>
public static class Program
{
	public const string Namespace = ApiRoutes.Root;
}
