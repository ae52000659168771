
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

        // Names of another version that Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) reads as the stored "domainauth" type.
        /// <summary>The user of the running Windows session: alias of CurrentWindowsUser.</summary>
        WindowsAD = CurrentWindowsUser,
        /// <summary>A domain user (name and SID): alias of DomainUser.</summary>
        Domain = DomainUser,
        /// <summary>No stored type, no credential: alias of Null.</summary>
        NotRegistry = Null,
        /// <summary>A Windows login known by its stored SID (another version); no member above means it: own value (chosen).</summary>
        Windows = 3,
    }
}
