namespace NormeLin.HttpServices.Products.Dto;

// Written for the build: the data backend's product endpoints (075) take their entity name from here, which no
// piece held; it is the route of the product client (Routing.Products), so the two meet.
public partial record ProductDto
{
    public const string EntityName = Routing.Products;
}
