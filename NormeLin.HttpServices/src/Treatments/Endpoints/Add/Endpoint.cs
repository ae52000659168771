namespace NormeLin.HttpServices.Treatments.Endpoints.Add;

// Written for the build: the treatment client names this route and no part held it.
/// <summary>
/// The route that adds a treatment to the data backend.
/// </summary>
internal static class Endpoint
{
    public const string Name = "api/data/treatment";
}
