namespace NormeLin.Services.DataBase.AddressTypes;

public partial class AddressTypeLink
{
    /// <summary>
    /// An address type carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// An address type has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
