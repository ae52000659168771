namespace GarteVia.Core.Endpoints;

public abstract partial class EndpointBase
{
    /// <summary>
    /// The route that the endpoint groups stand under (see EndpointApplicationExtensions.AddEndpoints).
    /// </summary>
    public const string API_ROUTE = "/api";

    /// <summary>
    /// Titles of the problem details that the endpoints answer with.
    /// </summary>
    public static class ENDPOINT_FORMAT
    {
        public static class INVALID
        {
            public const string TITLE = "Invalid request";
        }

        public static class NOT_FOUND
        {
            public const string TITLE = "Not found";
        }
    }
}
