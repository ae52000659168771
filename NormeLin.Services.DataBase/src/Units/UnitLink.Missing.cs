namespace NormeLin.Services.DataBase.Units;

public partial class UnitLink
{
    /// <summary>
    /// A unit carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// A unit has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }

    /// <summary>
    /// Written here: the product save reads the id of a product's unit link under this name; 0 for a unit not stored.
    /// </summary>
    public int UnitId => Id ?? 0;
}
