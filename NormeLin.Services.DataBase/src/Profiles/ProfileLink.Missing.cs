namespace NormeLin.Services.DataBase.Profiles;

public partial class ProfileLink
{
    /// <summary>
    /// A profile has no links to expand; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }
}
