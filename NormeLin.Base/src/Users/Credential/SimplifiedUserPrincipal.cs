using System;
using System.DirectoryServices;
using System.Security.Principal;
using ValvoNia.Base;

namespace NormeLin.Base.Users.Credential
{
    /// <summary>
    /// Represents a simplified user principal.
    /// </summary>
    public class SimplifiedUserPrincipal
    {
        /// <summary>
        /// Represents the DisplayName attribute in the directory.
        /// </summary>
        public const string DisplayNamePropertyName = @"displayName";

        /// <summary>
        /// Represents the sAMAccountName attribute in the directory.
        /// </summary>
        public const string SamAccountNamePropertyName = @"sAMAccountName";

        /// <summary>
        /// Represents the user's GUID.
        /// </summary>
        private Guid _guid = Guid.Empty;

        /// <summary>
        /// Represents the user's display name.
        /// </summary>
        private string _displayName = string.Empty;

        /// <summary>
        /// Represents the user's SAM account name.
        /// </summary>
        private string _samAccountName = string.Empty;

        /// <summary>
        /// Get the user's GUID.
        /// </summary>
        public Guid Guid
        {
            get { return _guid; }
        }

        /// <summary>
        /// Get the user's display name.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
        }

        /// <summary>
        /// Get the user's SAM account name.
        /// </summary>
        public string SamAccountName
        {
            get { return _samAccountName; }
        }

        /// <summary>
        /// Build a new SimplifiedUserPrincipal instance.
        /// </summary>
        /// <param name="guid">The user GUID.</param>
        /// <param name="samAccountName">The user SAM account name.</param>
        /// <param name="displayName">The user display name.</param>
        private SimplifiedUserPrincipal(Guid guid, string samAccountName, string displayName)
        {
            // A valid principal always has a non-empty GUID and account name, so readers never
            // need to check for those two values being empty.
            if (guid == Guid.Empty)
                throw new ArgumentNullException(@"guid");

            // IsNullOrWhiteSpace already covers the null and empty cases. Any blank name is
            // rejected.
            if ((string.IsNullOrEmpty(samAccountName)) || (string.IsNullOrWhiteSpace(samAccountName)))
                throw new ArgumentNullException(@"samAccountName");

            _guid = guid;
            _samAccountName = samAccountName;
            _displayName = displayName;
        }

        /// <summary>
        /// Get the current user or null if the current user cannot be logged in.
        /// </summary>
        /// <returns>A SimplifiedUserPrincipal instance, or null.</returns>
        public static SimplifiedUserPrincipal GetCurrent()
        {
            string samAccountName;
            string displayName = null;

            SimplifiedUserPrincipal result = null;

            try
            {
                // The user is looked up by the SID of the process token. That lookup still works
                // after a rename, which a lookup by account name would not.
                var sid = WindowsIdentity.GetCurrent().User;

                string ldapPath;
                // When a specific domain controller is configured, it goes into the LDAP path and
                // the bind is pinned to that server. Otherwise the default server for the domain
                // is used.
                if (!string.IsNullOrWhiteSpace(ValvoNia.Base.Param.UseSpecificDC))
                    ldapPath = $@"LDAP://{ValvoNia.Base.Param.UseSpecificDC}/<SID={sid.Value}>";
                else
                    ldapPath = $@"LDAP://<SID={sid.Value}>";

                using (var directoryEntry = new DirectoryEntry(ldapPath))

                if (directoryEntry != null)
                {
                    // There is no Contains check before index [0]. An entry without sAMAccountName
                    // throws, and the catch turns that into a null result.
                    samAccountName = directoryEntry.Properties[SamAccountNamePropertyName][0].ToString();

                    // displayName is optional, so a user without one still resolves, with
                    // DisplayName left null.
                    if ((directoryEntry.Properties.Contains(DisplayNamePropertyName)))
                    {
                        var names = directoryEntry.Properties[DisplayNamePropertyName];
                        if (names.Count > 0)
                            displayName = names[0].ToString();
                    }

                    // The constructor throws on an empty GUID or a blank account name. Because of
                    // the catch, that also yields null rather than an exception.
                    result = new SimplifiedUserPrincipal(directoryEntry.Guid, samAccountName, displayName);
                }
            }
            catch
            {
                // Every failure is collapsed into null, including a non-domain account, a
                // directory that cannot be reached, or missing attributes. This matches the
                // contract described in the summary.
                result = null;
            }

            return result;
        }
    }
}
