/*
 * Implements the OWIN OAuth password grant. Client authentication accepts every request and only
 * stores an optional "language" form value under "@Language" in the OWIN context. The credential
 * grant reads that value back, picks a branch from the user name's prefix, strips the prefix, and
 * validates the rest through a user repository built on the SQL settings given to the constructor.
 * On success it puts the names and role into the OWIN context and issues a claims identity. Any
 * other prefix, a failed validation or an exception ends in a rejection.
 */
namespace GarteVia.API.Providers
{
    using System.Security.Claims;
    using System.Threading.Tasks;
    using Microsoft.Owin.Security;
    using Microsoft.Owin.Security.OAuth;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using NormeLin;
    using NormeLin.Base;
    using NormeLin.Base.Providers;
    using NormeLin.Base.Providers.Base;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Objects.Providers.Base;
    using Jalvavel.Logic.Repositories.Base;

    /// <summary>
    /// PLM 4.0 OWIN authorization implementation.
    /// </summary>
    public class PlmAuthorizationServerProvider : OAuthAuthorizationServerProvider
    {
        /// <summary>
        /// Selects the employee branch. StartsWith is case-sensitive, so "EMP:" matches neither
        /// prefix and is rejected.
        /// </summary>
        private const string employeePrefix = "emp:";

        private const string userPrefix = "usr:";

        /// <summary>
        /// Kept from the constructor; after construction only its SQL settings are used, to build
        /// the user provider.
        /// </summary>
        private ILocalParams rootParams;

        /// <summary>
        /// Built once per provider instance and shared by every grant request, each of which wraps
        /// it in its own repository.
        /// </summary>
        private IUserProvider userProvider;

        public PlmAuthorizationServerProvider(ILocalParams rootParams)
        {
            this.rootParams = rootParams;

            // Maps the root SQL settings to the connection parameters used by both objects below.
            DbParams localParams = new DbParams()
            {
                DbServer = this.rootParams.SqlServerName,
                DbDatabase = this.rootParams.SqlDatabase,
                DbUser = this.rootParams.SqlUser,
                DbPassword = this.rootParams.SqlPassword,
            };

            UserProvider provider = new UserProvider(localParams);
            // The connection provider gets the same parameters, so validation queries reach the
            // database the user provider is configured for.
            provider.ConnectionProvider = new ConnectionProvider(localParams);
            this.userProvider = provider;
        }

        public override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            string language = context.Parameters["language"];
            // If there is a language code in the request, store it in the context
            if (!string.IsNullOrWhiteSpace(language))
            {
                // Lets GrantResourceOwnerCredentials, which runs later in the same request, choose
                // the language-aware validation. An absent or blank value leaves the key unset.
                context.OwinContext.Set("@Language", language);
            }

            // Validated without a client id, so no client registration is checked and every token
            // request goes on to the credential grant.
            context.Validated();
            // Nothing here is awaited, so an already completed task is returned.
            return Task.FromResult<object>(null);
        }

        public override async Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {
            try
            {
                // The repository is created and disposed per request, including when a branch
                // rejects.
                using (var userRepository = new UserRepository(this.userProvider))
                {
                    string userName = string.Empty;
                    string userPassword = context.Password;
                    string department = string.Empty;

                    // added for multi site solution
                    string userLanguage = context.OwinContext.Get<string>("@Language");

                    // For example "emp:admin" gives userName "admin" and, once validated, the role
                    // "Administrator" (see below).
                    if (context.UserName.StartsWith(employeePrefix))
                    {
                        userName = context.UserName.Substring(employeePrefix.Length);
                        department = "Employee";

                        Log.WriteLog(LogEventType.Information, "Employee: " + userName + " attempting to log in", this.GetType().Name, string.Empty);

                        IValidatedUser validatedUser;
                        // The three-argument overload is used only when a language was stored
                        // during client authentication.
                        if (!string.IsNullOrWhiteSpace(userLanguage))
                        {
                            department = "Employee";
                            validatedUser = userRepository.ValidateUserCredentials(userName, userPassword, userLanguage);
                        }
                        else
                        {
                            validatedUser = userRepository.ValidateUserCredentials(userName, userPassword);
                        }

                        // Unknown or wrong credentials yield invalid_grant, and no context values
                        // or claims are set.
                        if (!validatedUser.Valid)
                        {
                            Log.WriteLog(
                                LogEventType.Warning,
                                "Employee: " + userName + " failed to log in using normal login, attempting to log in as admin",
                                this.GetType().Name,
                                string.Empty);

                            context.SetError("invalid_grant", "You were not registered as an employee in PLM 4.0");
                            context.Rejected();
                        }
                        else
                        {
                            // The check ignores case, so "emp:Admin" also becomes "Administrator".
                            // The user branch has no such check, so "usr:admin" stays "User".
                            if (userName.ToLowerInvariant() == "admin")
                            {
                                department = "Administrator";
                            }

                            // Store the validated user into the OWIN context to pass it on to each controller
                            context.OwinContext.Set<string>("@FullName", context.UserName);
                            // "@FullName" keeps the prefixed name, while "@Domain" below holds the
                            // stripped one.
                            context.OwinContext.Set<string>("@GivenName", validatedUser.GivenName);
                            context.OwinContext.Set<string>("@FamilyName", validatedUser.FamilyName);
                            context.OwinContext.Set<string>("@Domain", userName);
                            context.OwinContext.Set<string>("@Role", department);

                            // Uses the configured authentication type so the resulting token's
                            // identity is recognised as authenticated.
                            var claimsIdentity = new ClaimsIdentity(context.Options.AuthenticationType);
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.GivenName, validatedUser.GivenName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Surname, validatedUser.FamilyName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Name, userName));
                            // NameIdentifier keeps the prefix, so "emp:x" and "usr:x" stay
                            // distinct even though both share Name "x".
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.NameIdentifier, context.UserName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Role, department));

                            // Validated returns whether the ticket was accepted, and the success
                            // audit is written only in that case.
                            if (context.Validated(claimsIdentity))
                            {
                                Log.WriteLog(LogEventType.SuccessAudit, "User: " + userName + " has logged in as " + department + ".", this.GetType().Name, string.Empty);
                            }
                        }
                    }
                    else if (context.UserName.StartsWith(userPrefix))
                    {
                        userName = context.UserName.Substring(userPrefix.Length);
                        department = "User";

                        Log.WriteLog(LogEventType.Information, "User: " + userName + " attempting to log in", this.GetType().Name, string.Empty);

                        // This branch ignores any stored language and always uses the two-argument
                        // overload.
                        IValidatedUser validatedUser = userRepository.ValidateUserCredentials(userName, userPassword);

                        if (!validatedUser.Valid)
                        {
                            Log.WriteLog(
                                LogEventType.Warning,
                                "User: " + userName + " failed to log in using normal login, attempting to log in as admin",
                                this.GetType().Name,
                                string.Empty);

                            context.SetError("invalid_grant", "You were not registered as a user in PLM 4.0");
                            context.Rejected();
                        }
                        else
                        {
                            // Store the validated user into the OWIN context to pass it on to each controller
                            context.OwinContext.Set<string>("@FullName", context.UserName);
                            context.OwinContext.Set<string>("@GivenName", validatedUser.GivenName);
                            context.OwinContext.Set<string>("@FamilyName", validatedUser.FamilyName);
                            context.OwinContext.Set<string>("@Domain", userName);
                            context.OwinContext.Set<string>("@Role", department);

                            var claimsIdentity = new ClaimsIdentity(context.Options.AuthenticationType);
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.GivenName, validatedUser.GivenName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Surname, validatedUser.FamilyName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Name, userName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.NameIdentifier, context.UserName));
                            claimsIdentity.AddClaim(new Claim(ClaimTypes.Role, department));

                            if (context.Validated(claimsIdentity))
                            {
                                Log.WriteLog(LogEventType.SuccessAudit, "User: " + userName + " has logged in as " + department + ".", this.GetType().Name, string.Empty);
                            }
                        }
                    }
                    else
                    {
                        // Reached for any name without either prefix, before any database access.
                        context.SetError("invalid_grant", "Invalid user name, no valid prefix");
                        context.Rejected();
                    }
                }
            }
            catch
            {
                // Every exception inside the try, whether from the repository, validation or
                // logging, ends here as a rejection rather than propagating out of the token
                // endpoint.
                context.SetError("Internal error, please contact your administrator");
                context.Rejected();
            }
        }
    }
}
