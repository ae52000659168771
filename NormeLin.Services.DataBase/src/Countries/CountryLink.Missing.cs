namespace NormeLin.Services.DataBase.Countries;

public partial class CountryLink
{
    /// <summary>
    /// A country carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// A country has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
