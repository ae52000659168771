namespace NormeLin.HttpServices.Addresses;

// Written for the build: the address client names this route and no part held it.
/// <summary>
/// The routes of the data backend's address endpoints, relative to its base address.
/// </summary>
internal static class ApiEndpointNames
{
    public const string Addresses = "Addresses";
}
