namespace NormeLin.HttpServices.Products;

// Written for the build: the product client names this route and no part held it.
/// <summary>
/// The route of the data backend's product endpoints, relative to its base address.
/// </summary>
internal static class Routing
{
    public const string Products = "products";
}
