namespace NormeLin.Application;

// Written for the build: the endpoint that gives the stock profile of a profile names this group, and the material update
// endpoint its entity name, which no part held.
/// <summary>
/// Names shared by the data endpoints.
/// </summary>
public static class Constants
{
    public static class DataEpNames
    {
        /// <summary>
        /// The group (route segment and tag) of the endpoints that serve the stock backend.
        /// </summary>
        public const string GroupNameStock = "Stock";
    }

    /// <summary>
    /// The entity name (route segment and tag) of the material update endpoint: "Materials", the path 160's material
    /// client calls (written for the build; no part held it).
    /// </summary>
    public const string MaterialsEntityName = "Materials";
}
