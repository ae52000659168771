namespace GarteVia.Service;

/// <summary>
/// The names of the environment that the service host reads.
/// </summary>
public static class Template
{
    public const string AspNetEnvironment = "ASPNETCORE_ENVIRONMENT";
}
