/*
 * Issues OAuth tokens for the resource-owner password grant by checking credentials against a
 * database-backed user store. The constructor builds one user provider from the local SQL
 * settings, and each token request wraps it in a fresh repository. ValidateClientAuthentication
 * stores any client id in the OWIN context, where GrantResourceOwnerCredentials reads it later in
 * the same request as the client key. The grant method routes on the user name prefix and
 * validates through the repository. On success it puts the user id, data source, names and login
 * name both into token claims and into OWIN context variables.
 */
namespace GarteVia.Cn.API.Providers
{
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Objects.Providers.Base;
    using Jalvavel.Logic.Repositories.Base;
    using Microsoft.Owin.Security.OAuth;
    using System.Linq;
    using System.Security.Claims;
    using System.Threading.Tasks;

    using DbCore = NormeLin.Base;

    public class PlmAuthorizationServerProvider : OAuthAuthorizationServerProvider
    {
        /// <summary>
        /// User names beginning with this prefix take the employee path, and the prefix is stripped
        /// before lookup, so "emp:alice" is validated as "alice".
        /// </summary>
        private const string employeePrefix = "emp:";
        /// <summary>
        /// User names beginning with this prefix take the user path, where the password is checked;
        /// the rest of the name becomes the identity, so "usr:bob" becomes "bob".
        /// </summary>
        private const string userPrefix = "usr:";

        private ILocalParams rootParams;
        /// <summary>
        /// Created once in the constructor and shared by every token request handled by this
        /// instance.
        /// </summary>
        private IUserProvider userProvider;

        /// <summary>
        /// Copies the SQL server, database, user and password settings into one DbParams, which
        /// both the user provider and its connection provider are built from.
        /// </summary>
        public PlmAuthorizationServerProvider(ILocalParams rootParams)
        {
            DbParams dbParams;

            this.rootParams = rootParams;

            dbParams = new DbParams
            {
                DbServer = rootParams.SqlServerName,
                DbDatabase = rootParams.SqlDatabase,
                DbUser = rootParams.SqlUser,
                DbPassword = rootParams.SqlPassword,
            };

            this.userProvider = new DbCore.Providers.Base.UserProvider(dbParams)
            {
                ConnectionProvider = new DbCore.Providers.ConnectionProvider(dbParams),
            };
        }

        /// <summary>
        /// Validates every client, with or without a client id. A non-blank id is only remembered
        /// in the OWIN context for the grant step, and a blank or missing one is not stored, so the
        /// grant step later reads null.
        /// </summary>
        public override async Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            string clientId;

            clientId = context.Parameters[Constants.Api.OAuth.PlmParamNames.ClientId];

            if (!string.IsNullOrWhiteSpace(clientId))
            {
                context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.ClientId, clientId);
            }

            context.Validated();
        }

        /// <summary>
        /// Any exception raised while reading the request or validating, including a null user name
        /// reaching StartsWith, lands in the catch and rejects the request with a server error
        /// instead of escaping.
        /// </summary>
        public override async Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {

            try
            {

                string identity;
                string clientKey;
                string clientDataSource;


                IUserRepository userRepository;
                IValidatedUser validatedUser;
                ClaimsIdentity oAuthIdentity;

                string authenticationName;
                string authenticationType;


                // The repository is disposed when this block ends, whichever branch runs and
                // whether or not an exception is thrown.
                using (userRepository = new UserRepository(this.userProvider))
                {

                    identity = string.Empty;
                    clientDataSource = string.Empty;

                    authenticationName = context.UserName;
                    clientKey = context.OwinContext.Get<string>(Constants.Api.OAuth.PlmVarNames.ClientId);
                    // The password field is read here and passed on as the second argument to
                    // ValidateUserCredentials; the employee path does not use it.
                    authenticationType = context.Password;


                    // The prefix decides the path: employee, user, or rejection with an
                    // invalid-prefix error when neither prefix matches.
                    if (authenticationName.StartsWith(employeePrefix))
                    {

                        identity = authenticationName.Substring(employeePrefix.Length);
                        clientDataSource = Constants.Api.OAuth.VarValues.Employee;

                        Log.WriteLog(LogEventType.Debug, string.Concat("Authentication employee request for '", identity, "' (test)."), this.GetType().Name);

                        // Only the identity without the prefix is passed, so no password takes
                        // part in the employee check.
                        validatedUser = userRepository.ValidateEmployeeCredentials(identity);

                        if (!validatedUser.Valid)
                        {

                            Log.WriteLog(LogEventType.Warning, string.Concat("Invalid employee credentials for user '", identity, "' (test)."), this.GetType().Name);

                            context.SetError(Constants.Token.Errors.InvalidGrant, Constants.Token.ErrorDescriptions.InvalidEmployeeCredentials);
                            context.Rejected();

                        }
                        else
                        {

                            // The switch has only a default branch, so every authentication type
                            // builds the same identity.
                            switch (context.Options.AuthenticationType)
                            {

                                default:

                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.FamilyName, validatedUser.FamilyName);

                                    // Claims carry the stripped identity as the user id but the
                                    // full prefixed login name as the local name, for example
                                    // "alice" and "emp:alice".
                                    oAuthIdentity = new ClaimsIdentity(context.Options.AuthenticationType);
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.UserId, identity));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.DataSource, clientDataSource));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.LocalName, authenticationName));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.FamilyName, validatedUser.FamilyName));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.GivenName, validatedUser.GivenName));

                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.GivenName, validatedUser.GivenName);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.UserName, authenticationName);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.UserId, identity);


                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.DataSource, clientDataSource);


                                    // When Validated returns false, the failure is only logged and
                                    // no error is set on the context.
                                    if (!context.Validated(oAuthIdentity))
                                    {

                                        Log.WriteLog(LogEventType.Error
                                            , string.Concat("Permission denied for employee '", identity, "' and clientKey '", clientDataSource, "'.")
                                            , this.GetType().Name);
                                    }
                                    break;
                            }
                        }
                    }
                    else if (authenticationName.StartsWith(userPrefix))
                    {

                        identity = authenticationName.Substring(userPrefix.Length);
                        clientDataSource = Constants.Api.OAuth.VarValues.User;

                        Log.WriteLog(LogEventType.Debug, string.Concat("Authentication user request for '", identity, "' (test)."), this.GetType().Name);

                        // A client key stored by ValidateClientAuthentication selects the
                        // three-argument check and switches the data source from User to Client.
                        if (!string.IsNullOrWhiteSpace(clientKey))
                        {
                            clientDataSource = Constants.Api.OAuth.VarValues.Client;
                            validatedUser = userRepository.ValidateUserCredentials(identity, authenticationType, clientKey);
                        }
                        else
                        {
                            validatedUser = userRepository.ValidateUserCredentials(identity, authenticationType);
                        }

                        if (!validatedUser.Valid)
                        {

                            Log.WriteLog(LogEventType.Warning, string.Concat("Invalid user credentials for employee '", identity, "' (test)."), this.GetType().Name);

                            context.SetError(Constants.Token.Errors.InvalidGrant, Constants.Token.ErrorDescriptions.InvalidUserCredentials);
                            context.Rejected();
                        }
                        else
                        {
                            switch (context.Options.AuthenticationType)
                            {

                                default:

                                    // The identity is lowercased before it is compared with the
                                    // admin name constant; on a match the data source becomes
                                    // Admin, overriding both User and Client.
                                    if (identity.ToLowerInvariant() == Constants.Api.OAuth.VarValues.AdminUserName)
                                    {
                                        clientDataSource = Constants.Api.OAuth.VarValues.Admin;
                                    }

                                    // Context variables are set before the claims here, the
                                    // reverse of the employee path, but both paths end with the
                                    // same values.
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.FamilyName, validatedUser.FamilyName);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.GivenName, validatedUser.GivenName);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.UserName, authenticationName);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.UserId, identity);
                                    context.OwinContext.Set<string>(Constants.Api.OAuth.PlmVarNames.DataSource, clientDataSource);


                                    oAuthIdentity = new ClaimsIdentity(context.Options.AuthenticationType);
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.UserId, identity));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.DataSource, clientDataSource));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.LocalName, authenticationName));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.FamilyName, validatedUser.FamilyName));
                                    oAuthIdentity.AddClaim(new Claim(Constants.Api.OAuth.ClaimTypes.GivenName, validatedUser.GivenName));

                                    // As on the employee path, a false result is only logged and
                                    // no error is set.
                                    if (!context.Validated(oAuthIdentity))
                                    {
                                        Log.WriteLog(LogEventType.Error
                                            , string.Concat("Permission denied for employee '", identity, "' and clientKey '", clientDataSource, "'.")
                                            , this.GetType().Name);
                                    }

                                    break;
                            }
                        }

                    }
                    else
                    {
                        // Names without either prefix, such as "alice", are rejected before any
                        // repository call.
                        context.SetError(Constants.Token.Errors.InvalidGrant, Constants.Token.ErrorDescriptions.InvalidUserPrefix);
                        context.Rejected();
                    }
                }
            }
            catch
            {
                // No error description is given, so the client receives only the server error
                // code.
                context.SetError(Constants.Token.Errors.ServerError);
                context.Rejected();
            }
        }



    }
}
