namespace NormeLin.Application;

// Written for the build: the endpoint that gives the stock profile of a profile names this group, which no part held.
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
}
