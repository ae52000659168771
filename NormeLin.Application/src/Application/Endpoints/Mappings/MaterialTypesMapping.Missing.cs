using NormeLin.HttpServices.Codes;

namespace NormeLin.Application.Endpoints.Mappings;

/// <summary>
/// Written here: the names the material-type save endpoint takes its route from (no part held them). The group is the
/// material types' entity name and the operation "Save" + "Items", so the route is `api/MaterialType/SaveItems`, the
/// one 160's material-type client calls.
/// </summary>
public static class MaterialTypesMapping
{
    public const string GroupName = MaterialTypeCodes.EntityName;

    public const string DefaultOperationId = "Items";
}
