namespace NormeLin.HttpServices.Treatments;

// Written for the build: the treatment client names this route and no part held it.
/// <summary>
/// The treatments of several ids of the data backend.
/// </summary>
internal static class GetByIdsQueryParameter
{
    /// <summary>
    /// The route; the options follow as query parameters.
    /// </summary>
    internal static class Endpoint
    {
        public const string Name = "api/data/treatments/ids";
    }
}
