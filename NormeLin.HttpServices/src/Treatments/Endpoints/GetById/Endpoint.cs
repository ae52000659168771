namespace NormeLin.HttpServices.Treatments.Endpoints.GetById;

// Written for the build: the treatment client names this route and no part held it.
/// <summary>
/// The route of one treatment of the data backend; the id and options follow as query parameters.
/// </summary>
internal static class Endpoint
{
    public const string Name = "api/data/treatment";
}
