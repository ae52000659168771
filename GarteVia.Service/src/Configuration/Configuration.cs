namespace GarteVia.Service.Configuration;

/// <summary>
/// The names under which the configuration endpoints of the service host are published.
/// </summary>
public static class Configuration
{
    public const string GroupName = "Configuration";

    public const string GetParameters_Endpoint_Name = "config.getparameters";
    public const string GetParameters_Endpoint_Description = "Get the node's parameters, as the ip address used to connect to the main producer of the data";
}
