
namespace NormeLin.Base.Users.Credential
{
    /// <summary>
    /// Null and SelbeRel must keep the values -1 and 0.
    /// </summary>
    public enum CredentialType
    {
        /// <summary>
        /// Ne pas changer la valeur.
        /// </summary>
        Null = -1,

        /// <summary>
        /// Ne pas changer la valeur.
        /// </summary>
        SelbeRel = 0,

        CurrentWindowsUser = 1,

        DomainUser = 2,
    }
}
