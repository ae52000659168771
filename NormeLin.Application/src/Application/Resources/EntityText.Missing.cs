namespace NormeLin.Application.Resources.Endpoints;

/// <summary>
/// Written here: the entity names of the supplier and subcontractor endpoints, which no part held (the endpoints name
/// them under several other-version names: EntityNames.supplier, DataBaseNames.Supplier, ApplicationNames.Suppliers, Text.Subcontractor_EntityName
/// and this EntityText.Subcontractors, all pointed here). The routes are those 160's supplier and subcontractor clients
/// call ("suppliers...", "Subcontractors..."; the subcontractor update endpoint names the latter
/// itself).
/// </summary>
public static class EntityText
{
    public const string Suppliers = "suppliers";

    public const string Subcontractors = "Subcontractors";
}
