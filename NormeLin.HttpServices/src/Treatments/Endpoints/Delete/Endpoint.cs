namespace NormeLin.HttpServices.Treatments.Endpoints.Delete;

// Written for the build: the treatment client names this route and no part held it.
/// <summary>
/// The route that deletes a treatment of the data backend; the id follows it.
/// </summary>
internal static class Endpoint
{
    public const string Name = "api/data/treatment/";
}
