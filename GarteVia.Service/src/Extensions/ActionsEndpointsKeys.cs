namespace GarteVia.Service.Extensions;

/// <summary>
/// The names under which the action endpoints of the service host are published.
/// </summary>
public static class ActionsEndpointsKeys
{
    public const string ActionsGroupName = "Action";

    public const string StartApplication = "StartApplication";
    public const string StartApplicationDescription = "Starts the specified backend application.";
}
