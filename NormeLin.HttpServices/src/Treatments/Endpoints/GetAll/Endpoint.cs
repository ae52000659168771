namespace NormeLin.HttpServices.Treatments.Endpoints.GetAll;

// Written for the build: the treatment client names this route and no part held it.
/// <summary>
/// The route of the data backend's treatment list; the options follow as query parameters.
/// </summary>
internal static class Endpoint
{
    public const string Name = "api/data/treatments";
}
