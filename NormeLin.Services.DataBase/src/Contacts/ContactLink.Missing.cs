namespace NormeLin.Services.DataBase.Contacts;

public partial class ContactLink
{
    /// <summary>
    /// A contact has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
