namespace NormeLin.Application.Profiles.Endpoints.GetProfileIdForStock;

// Written for the build: the endpoint's name and description are built from these, which no piece held.
public partial class GetProfileIdForStockEndpoint
{
    private string EntityName => "Profile";

    private string ActionName => "GetProfileIdForStock";
}
