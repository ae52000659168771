namespace NormeLin.Application;

// Written for the build: the endpoint that gives the stock profile of a profile names this group, and the material update
// and save-items endpoints their names, which no part held.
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

    /// <summary>
    /// The operation (and route) of the material save-items endpoint: Materials/SaveItems, the path 160's material
    /// client calls.
    /// </summary>
    public const string SaveMaterialsName = "SaveItems";

    /// <summary>
    /// The description of the material save-items endpoint.
    /// </summary>
    public const string ResultSuccessMaterialsReceived = "Saves the materials received: adds the new ones and updates the stored ones";
}
