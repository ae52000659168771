namespace NormeLin.Application;

// Written for the build: the endpoint that gives the stock profile of a profile builds its name and description
// through these, which no part held.
/// <summary>
/// The route name and the description of an endpoint that is not built on a generic endpoint base.
/// </summary>
public static class EndpointPathHelper
{
    /// <summary>
    /// The route name of the endpoint: the entity's name (routes are matched without regard to case).
    /// </summary>
    public static string GeneratePath(string entityName) => entityName;

    public static string GenerateDescription(string actionName, string entityName, string groupName)
        => $"{actionName}: {entityName} ({groupName})";
}
