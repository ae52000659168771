namespace GarteVia.Core;

/// <summary>
/// The protocols a backend is served with, as its settings and run arguments name them.
/// </summary>
public static class Protocols
{
	public const string Http = "http";
	public const string Https = "https";
}
