using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Reflection;

namespace NormeLin.Base.Users.Credential
{
    /// <summary>
    /// Use domain credentials referencing the current user, that is using the username and password from the current windows authentication
    /// You don't need to enter credentials here, we use the native authentication
    /// The validation fails if not executed using domain authentication
    /// </summary>
    public class WindowsUserCredentialInfo : Base.DomainCredentialInfo
    {
        /// <summary>
        /// Build the credential with a validation on the current windows user
        /// </summary>
        internal WindowsUserCredentialInfo() : base(CredentialType.CurrentWindowsUser)
        {

        }

        /// <summary>
        /// Validate the current domain
        /// </summary>
        public override bool ValidateDomain()
        {
            DirectoryContext directoryContext;

            try
            {
                // The domain comes from the security context of the running process, so no user
                // name or password is passed. When the process is not running as a domain account,
                // GetDomain throws and control goes to the catch.
                Log.WriteLog(LogEventType.Information, "Validating the current domain...", MethodBase.GetCurrentMethod().Name, "");

                // Get the directory context
                directoryContext = new DirectoryContext(DirectoryContextType.Domain);

                // Get the current domain
                UserDomain = Domain.GetDomain(directoryContext);

                // Done
                Log.WriteLog(LogEventType.Information, $"The user domain is {UserDomain.Name}.", MethodBase.GetCurrentMethod().Name, "");
                return true;
            }
            catch
            {
                // Every exception is swallowed and logged at Information level only, so a caller
                // sees just false, whatever the cause.
                Log.WriteLog(LogEventType.Information, "Current user does not have a validated domain.", MethodBase.GetCurrentMethod().Name, "");
                return false;
            }
        }

        /// <summary>
        /// Validate the current domain
        /// Note: In contrary to <see cref="ValidateDomain"/> method, this method only validated the user in the domain
        /// </summary>
        public override bool ValidateUserDomain()
        {
            // This check relies on UserDomain having been set by ValidateDomain beforehand.
            // Otherwise the success log line dereferences a null UserDomain, and the catch turns
            // that into false.
            SimplifiedUserPrincipal winUser;

            try
            {
                Log.WriteLog(LogEventType.Information, "Getting the user principal...", MethodBase.GetCurrentMethod().Name, "");
                winUser = SimplifiedUserPrincipal.GetCurrent();
                if(winUser != null)
                {
                    // Store the user GUID
                    UserDomainGuid = winUser.Guid;

                    // Done
                    Log.WriteLog(LogEventType.Information, $"User {winUser.SamAccountName} is in domain {UserDomain.Name}.", MethodBase.GetCurrentMethod().Name, "");
                    return true;
                }

                Log.WriteLog(LogEventType.Information, "Current windows user validation failed.", MethodBase.GetCurrentMethod().Name, "");
            }
            catch
            {
                Log.WriteLog(LogEventType.Information, "Current windows user validation failed.", MethodBase.GetCurrentMethod().Name, "");
            }

            return false;
        }

        /// <summary>
        /// Validate the current domain credentials
        /// </summary>
        /// <param name="cnxObject">Not used</param>
        /// <returns>True is validations are ok</returns>
        public override bool ValidateCredentials(NormeLin.ConnectionFlavorBase cnxObject = null)
        {
            Log.WriteLog(LogEventType.Information, "Validating current windows user credentials...", MethodBase.GetCurrentMethod().Name, "");

            // Validate the current domain
            if ((!ValidateDomain()) || (!ValidateUserDomain()))
            {
                Log.WriteLog(LogEventType.Information, "Current windows user credentials validation failed.", MethodBase.GetCurrentMethod().Name, "");
                return false;
            }

            // Passing the domain checks is not enough on its own. The user must also be known to
            // the application's user store.
            return Users.Users_Factory.TestExistUsers(this);
        }

        /// <summary>
        /// Get a windows user credential instance
        /// </summary>
        /// <returns>See description</returns>
        public static WindowsUserCredentialInfo GetCredential()
        {
            // The constructor is internal, so code outside this assembly can only get an instance
            // through this method.
            return new WindowsUserCredentialInfo();
        }
    }
}
