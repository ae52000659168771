namespace NormeLin.Services.DataBase.Addresses;

public partial class AddressLink
{
    /// <summary>
    /// An address has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
