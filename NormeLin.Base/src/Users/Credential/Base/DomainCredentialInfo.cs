using System;

namespace NormeLin.Base.Users.Credential.Base
{
    /// <summary>
    /// Get domain credentials for validation
    /// </summary>
    public abstract class DomainCredentialInfo : CredentialInfo
    {
        /// <summary>
        /// Represent the GUID of the current user
        /// </summary>
        private Guid _userDomainGuid = Guid.Empty;

        /// <summary>
        /// Get or set the user GUID in the domain
        /// The guid is set during the validation of the windows user or domain
        /// </summary>
        public Guid UserDomainGuid { get { return _userDomainGuid; } internal set { _userDomainGuid = value; } }

        /// <summary>
        /// Represent the domain where the current user is logged in
        /// </summary>
        private System.DirectoryServices.ActiveDirectory.Domain _userDomain;


        /// <summary>
        /// Get the domain where the user is logged in
        /// This is set by the validation routines
        /// </summary>
        public System.DirectoryServices.ActiveDirectory.Domain UserDomain { get { return _userDomain; } internal set { _userDomain = value; } }

        /// <summary>
        /// Validate the current domain
        /// </summary>
        public abstract bool ValidateDomain();

        /// <summary>
        /// Validate the current domain
        /// Note: In contrary to <see cref="ValidateDomain"/> method, this method only validated the user in the domain
        /// </summary>
        public abstract bool ValidateUserDomain();

        /// <summary>
        /// Build this credential information
        /// </summary>
        internal DomainCredentialInfo(CredentialType credentialType) : base(credentialType)
        {

        }
    }
}
