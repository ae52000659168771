namespace NormeLin.Services.DataBase.Locations;

public partial class LocationLink
{
    /// <summary>
    /// A location carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// A location has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
