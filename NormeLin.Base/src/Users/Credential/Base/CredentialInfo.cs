namespace NormeLin.Base.Users.Credential.Base
{
    /// <summary>
    /// Get simple credentials for validation
    /// </summary>
    public abstract class CredentialInfo
    {
        /// <summary>
        /// The connection argument is optional. Some implementations ignore it.
        /// </summary>
        public abstract bool ValidateCredentials(NormeLin.ConnectionFlavorBase cnxObject = null);

        /// <summary>
        /// Test type of this credential
        /// </summary>
        private CredentialType _credentialType;

        /// <summary>
        /// Get the credential type
        /// </summary>
        public CredentialType CredentialType { get { return _credentialType; } }

        /// <summary>
        /// Build this credential information
        /// </summary>
        internal CredentialInfo(CredentialType credentialType)
        {
            // The type is fixed at construction and cannot be changed afterwards.
            _credentialType = credentialType;
        }
    }
}
