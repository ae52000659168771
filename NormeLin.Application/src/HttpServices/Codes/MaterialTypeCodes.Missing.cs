namespace NormeLin.HttpServices.Codes;

/// <summary>
/// Written here: the names the material-type endpoints answer under (no part held them). EntityName is the route that
/// 160's material-type client calls (`api/MaterialType/...`).
/// </summary>
public static class MaterialTypeCodes
{
    public const string EntityName = "MaterialType";

    public const string DisplayEntityName = "Material type";
}
