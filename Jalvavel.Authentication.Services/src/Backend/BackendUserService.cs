/*
 * Authenticates backend users and changes their passwords, using credentials kept in
 * ParametersSettings. Login picks one of four paths by user name: the fixed "ApiKeyUser" name, the
 * process's own user name on an sp domain, the "ApiKeyServiceUser" name, or any dashboard user
 * listed in settings. Each path decrypts a stored hash with the same key and verifies the supplied
 * password against it, then assigns roles, before shared finishing steps run. UpdatePassword first
 * checks the old credentials through IApplicationService and, for ApiKey application users,
 * re-runs Login, then writes the encrypted new hash back to settings and saves. Failures come back
 * as Result values built by the three static Error factories at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Enums;
using ObvaTec.Errors;
using Jalvavel.Single.Constants;
using Jalvavel.Single.Helpers;

namespace Jalvavel.Authentication.Services.Backend;

///<summary>
///  Implements a service that manages the users on the backend
///</summary>
public partial class BackendUserService : IBackendUserService
{
    /// <summary>
    /// Codes carried by the errors that the static factories below build, so callers can tell an
    /// unknown name from a wrong password or a service fault.
    /// </summary>
    public enum BackendUserServiceErrors
    {
        InvalidUserName,
        InvalidPassword,
        ErrorService
    }

    private readonly ILogger<BackendUserService> _logger;
    /// <summary>
    /// Only its IsOnSpDomain flag is read here; it gates the sp-domain login path and every
    /// fallback hash check.
    /// </summary>
    private readonly IBackend _backend;
    /// <summary>
    /// Holds the dashboard admin password, users and roles; Login reads them and UpdatePassword
    /// changes and saves them, so this object is state shared by both methods.
    /// </summary>
    private readonly ParametersSettings _parametersSettings;
    /// <summary>
    /// Used only by UpdatePassword, to validate the old password before anything is changed.
    /// </summary>
    private readonly IApplicationService _applicationService;

    public BackendUserService(ILogger<BackendUserService> logger, IBackend backend,
        ParametersSettings parametersSettings, IApplicationService applicationService)
    {
        // Every dependency is required, so a missing registration fails when the service is built
        // rather than on first login.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _parametersSettings = parametersSettings ?? throw new ArgumentNullException(nameof(parametersSettings));
        _applicationService = applicationService ?? throw new ArgumentNullException(nameof(applicationService));
    }

    /// <summary>
    ///  Authenticates the user by creating its roles (<see cref="AuthenticatedUser" />).
    /// </summary>
    /// <param name="user">
    ///  The received user. It must not be <c>null</c>
    /// </param>
    /// <returns>
    ///  A task object representing the asynchronous operation. The task result contains the <see cref="User" /> authenticated.
    /// </returns>
    public async Task<Result<AuthenticatedUser?>> Login(AuthenticatedUser? user, CancellationToken cancellationToken = default)
    {
        // The caller's object is changed in place: roles are added and, on success, Password is
        // replaced by its hash.
        _logger.LogTrace("AuthenticateApiKeyAsync for {user}", user.Name);

        //This is local administrator
        if (string.Equals(user.Name, "ApiKeyUser", StringComparison.Ordinal))
        {
            _logger.LogTrace("Authenticating the user '{user}' as the default local administrator", user.Name);

            // An admin password saved by UpdatePassword takes precedence; when it is null or
            // empty, the built-in default is used instead. Both are stored encrypted and decrypt
            // to a hash, not to a plain password.
            var passwordAdmHashed = _parametersSettings.Dashboard.AdminPassword;
            var hashedPassword = !string.IsNullOrEmpty(passwordAdmHashed) ? 
                CipherHelper.DecryptString(passwordAdmHashed, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)) : 
                CipherHelper.DecryptString(
                    BackendUserKeys.DefaultBackendSpAdminPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                );
            
            //testing backward
            if (!PasswordHasher.Verify(user.Password, hashedPassword))
            {            
                // When the first check fails, a match against the sp-domain user hash also admits
                // this name, but only while IsOnSpDomain is true; a match leaves the empty branch
                // and falls through to the Administrator role.
                var hashedPassword1 = CipherHelper.DecryptString(
                    BackendUserKeys.BackendSpDomainUserPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                );
                if (_backend.IsOnSpDomain && PasswordHasher.Verify(user.Password, hashedPassword1))
                {            
                }
                else
                {          
                    // The last hash tried is the recovery admin one, again only on an sp domain;
                    // if it also fails, the login ends with InvalidPassword.
                    var hashedPassword2 = CipherHelper.DecryptString(
                        BackendUserKeys.RecoveryBackendSpAdminPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                    );
                    if (_backend.IsOnSpDomain && PasswordHasher.Verify(user.Password, hashedPassword2))
                    {
                    }
                    else
                    {
                        // Bad credentials give NotFound rather than Failure, the same result kind
                        // as an unknown name.
                        _logger.LogWarning(
                            "The password for the user '{user}' does not match the registered one, so nulling the user",
                            user.Name
                        );
                        
                        //No user no roles 
                        return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidPassword(user.Name)));
                    }   
                }                
            }
            
            //local administrator, role Administrator
            user.Roles.Add(UserRole.Administrator);
        }
        //This is the local sp administrator
        else if (_backend. IsOnSpDomain && string.Equals(user.Name, Environment.UserName,StringComparison.Ordinal))
        {
            // This branch is taken only on an sp domain and only when the name equals
            // Environment.UserName exactly, with a case-sensitive ordinal comparison. Only the
            // domain user hash is accepted here.
            _logger.LogTrace("Authenticating the user '{user}' as the domain local sp-administrator", user.Name);            
            var hashedPassword2 = CipherHelper.DecryptString(
                BackendUserKeys.BackendSpDomainUserPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
            );
            if (!PasswordHasher.Verify(user.Password, hashedPassword2))
            {   
                _logger.LogWarning(
                    "The password for the user '{user}' does not match the registered one, so nulling the user",
                    user.Name
                );   
                
                //No user no roles 
                return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidPassword(user.Name)));
            }
       
            //domain local sp-administrator, role Administrator
            user.Roles.Add(UserRole.Administrator);
        } else if (string.Equals(user.Name, "ApiKeyServiceUser", StringComparison.Ordinal))
        {
            // The service account tries the default teldaria hash first, then the same two
            // sp-domain fallbacks as the admin branch; success grants Service instead of
            // Administrator.
            _logger.LogTrace("Authenticating the user '{user}' as the local teldaria for the offline backend", user.Name);            
            var passwordSPSHashed = CipherHelper.DecryptString(BackendUserKeys.DefaultBackendTeldaRiaPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64));
            if (!PasswordHasher.Verify(user.Password, passwordSPSHashed))
            {
                //test backward compatible
                var passwordSPSHashed2 = CipherHelper.DecryptString(
                    BackendUserKeys.BackendSpDomainUserPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                );
                if (_backend.IsOnSpDomain && PasswordHasher.Verify(user.Password, passwordSPSHashed2))
                {            
                }
                else
                {          
                    var hashedPassword2 = CipherHelper.DecryptString(
                        BackendUserKeys.RecoveryBackendSpAdminPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                    );
                    if (_backend.IsOnSpDomain && PasswordHasher.Verify(user.Password, hashedPassword2))
                    {
                    }
                    else
                    {
                        _logger.LogWarning(
                            "The password for the user '{user}' does not match the registered one, so nulling the user",
                            user.Name
                        );  
                
                        //No user no roles 
                        return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidPassword(user.Name)));
                    }  
                }              
            }
            
            //local teldaria for the offline backend, role Service
            user.Roles.Add(UserRole.Service);
        }
        else
        {
            // Any other name must match a dashboard user in settings exactly, with a
            // case-sensitive ordinal comparison.
            _logger.LogTrace("Authenticating the user '{user}'", user.Name);

            if (!_parametersSettings.Dashboard.Users.Any(_ =>
                       string.Equals(_.UserName, user.Name, StringComparison.Ordinal)))
            {
                _logger.LogWarning("The user '{user}' does not exist, so nulling the user", user.Name);

                //No user no roles 
                return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidUserName(user.Name)));
            }

            // First cannot miss here because Any just matched; if names repeat, the first matching
            // entry supplies the password.
            var parametersUser = _parametersSettings.Dashboard.Users.First(_ =>
                string.Equals(_.UserName, user.Name, StringComparison.Ordinal));

            if (parametersUser == null)
            {
                _logger.LogWarning("The user '{user}' is null in the parameter settings, so nulling the user",
                    user.Name);

                //No user no roles 
                return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidUserName(user.Name)));
            }

            // A user with no stored password can never log in by this path, since the fallback
            // below is never reached.
            if (parametersUser.Password == null)
            {
                _logger.LogWarning("The password for the user '{user}' is null, so nulling the user",
                    user.Name);

                //No user no roles 
                return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidPassword(user.Name)));
            }

            //We get the value of the property password in the settings parameters and check with the user given password by applying the hash function
            var hashedPassword = CipherHelper.DecryptString(parametersUser.Password, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64));
            //testing backward
            if (!PasswordHasher.Verify(user.Password, hashedPassword))
            {
                // Dashboard users get only the sp-domain user hash as a fallback; the recovery
                // hash is not tried for them.
                var hashedPassword2 = CipherHelper.DecryptString(
                    BackendUserKeys.BackendSpDomainUserPasswordHashEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)
                );
                if (_backend.IsOnSpDomain && PasswordHasher.Verify(user.Password, hashedPassword2))
                {            
                }
                else
                {                
                    _logger.LogWarning(
                        "The password for the user '{user}' does not match the registered one, so nulling the user",
                        user.Name);

                    //No user no roles 
                    return await Task.FromResult(Result.NotFound<AuthenticatedUser?>(InvalidPassword(user.Name)));
                }
            }
            
            //Adding the roles

            //We get the roles in the settings parameters
            foreach (var dashboardRole in _parametersSettings.Dashboard.Roles)
            {
                // Roles come from each dashboard role whose Users list holds the exact name; a
                // user in no role ends up with only Authenticated, added below.
                if (dashboardRole.Users.Any(_ => string.Equals(_, user.Name, StringComparison.Ordinal)))
                {
                    user.Roles.Add(dashboardRole.Role);
                }
            }              
        }

        // The finishing steps below run only after one of the four paths has accepted the
        // password.
        user.Login = user.Name;
        // The plain password is replaced here, so the object returned to the caller holds only the
        // hash.
        user.Password = PasswordHasher.Hash(user.Password);

        // Identified is dropped and Authenticated added once, so a user whose roles already
        // include Authenticated does not get a second entry.
        user.Roles.Remove(UserRole.Identified);

        if (!user.Roles.Contains(UserRole.Authenticated))
        {
            user.Roles.Add(UserRole.Authenticated);
        }

        //Set up the user if administrator
        if (user.IsAdministrator)
        {
            // For users that count as administrators, for example after either admin branch added
            // Administrator, Service and LocalAdmin are added as well.
            user.Roles.Add(UserRole.Service);
            user.Roles.Add(UserRole.LocalAdmin);
        }

        // Every step above is synchronous; Task.FromResult only wraps the result to fit the async
        // signature.
        return await Task.FromResult(Result.Success(user));
    }

    /// <summary>
    ///  Sets or updates the password for the given user.
    /// </summary>
    /// <param name="userName">
    ///  The username, it must not be <c>null</c>, empty or white space.
    /// </param>
    /// <param name="oldPassword">
    ///  The previous password, it must not be <c>null</c>, empty or white space.
    /// </param>
    /// <param name="newPassword">
    ///  The password to set, it must not be <c>null</c>, empty or white space.
    /// </param>
    /// <param name="cancellationToken">
    ///  A cancellation token that can be used by other objects or threads to receive notice of cancellation.
    /// </param>
    /// <returns>
    ///  A task object representing the asynchronous operation. the task result contains the authenticated user <see cref="AuthenticatedUser" /> when the password is updated.
    /// </returns>
    public async Task<Result<AuthenticatedUser?>> UpdatePassword(string? userName, string? oldPassword,
        string? newPassword,
        CancellationToken cancellationToken)
    {
        // Flow: check the old credentials, copy the user, re-run Login for ApiKey application
        // users, then hash, encrypt and save the new password.
        _logger.LogTrace("Setting the password for user: {user}", userName);

        // Any failure from the application service is passed back unchanged, with its original
        // error.
        var resultAuthenticateApiKeyAsync =
            await _applicationService.AuthenticateApiKey(userName, oldPassword, cancellationToken);

        if (resultAuthenticateApiKeyAsync.IsFailure)
        {
            _logger.LogError("Error setting the old password, with error with the message: {message}",
                resultAuthenticateApiKeyAsync.Error.Message);
            return await Task.FromResult(Result.Failure<AuthenticatedUser?>(resultAuthenticateApiKeyAsync.Error));
        }

        else if (resultAuthenticateApiKeyAsync.Value != null)
        {
            // The work is done on a new AuthenticatedUser built from the returned value, so
            // Login's in-place changes land on this copy.
            var authUser = new AuthenticatedUser(resultAuthenticateApiKeyAsync.Value);

            // The stored password changes only for users of the ApiKey application. Users of other
            // applications still get Success with the copy, but nothing is written to settings.
            var appSettings = resultAuthenticateApiKeyAsync.Value.Application;

            //The role identified we do not change and we take the default password
            if (appSettings != null && string.Equals(appSettings.Name, Enum.GetName(typeof(ApplicationName), ApplicationName.ApiKey), StringComparison.Ordinal))
            {
                // For ordinary users, Login re-checks the credentials against the local stores and
                // fills the roles that the branch below reads. Users who are not ordinary users
                // are refused with NoUserRoles.
                if(authUser.IsUser)
                {
                    var resultLogin = await Login(authUser, cancellationToken);
                    if (resultLogin.IsFailure)
                    {
                        _logger.LogError("Error login for the user {user}", authUser.Name);
                        return await Task.FromResult(Result.Failure<AuthenticatedUser?>(resultLogin.Error));
                    }
                }
                else
                {
                    _logger.LogError("The user {user} is not a standard user but authenticated through an Api key, cannot change the password", authUser.Name);
                    //The user is not null.
                    return await Task.FromResult(Result.Failure<AuthenticatedUser?>(UserService.NoUserRoles()));
                }

                //Cancellation requested during the validation
                if (cancellationToken.IsCancellationRequested)
                {
                    // This check comes after Login and before any write, so a cancelled call
                    // leaves the settings untouched; awaiting the cancelled task throws
                    // TaskCanceledException instead of returning a Result.
                    _logger.LogWarning("Cancellation requested during the validation");
                    return await Task.FromCanceled<Result<AuthenticatedUser?>>(cancellationToken);
                }

                // The new password is hashed, then encrypted with the same key Login uses to
                // decrypt, so the next Login reads it back in the same form.
                authUser.Password = PasswordHasher.Hash(newPassword);

                var hashedPassword = CipherHelper.EncryptString(authUser.Password, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64));

                // The name decides where the hash is stored. ApiKeyUser goes to AdminPassword,
                // which Login then prefers over the default. Other accounts holding Administrator
                // are not written. Remaining users are matched by name in Dashboard.Users.
                if (string.Equals(authUser.Name, "ApiKeyUser", StringComparison.Ordinal))
                {
                    //This is the local administrator
                    _parametersSettings.Dashboard.AdminPassword = hashedPassword;
                    _parametersSettings.Save();
                }
                
                //Set up the user if NOT administrator
                else if (!authUser.Roles.Contains(UserRole.Administrator))
                {
                    //The property parameters setting will contains the user we hash
                    var user = _parametersSettings.Dashboard.Users.FirstOrDefault(_ =>
                        string.Equals(_.UserName, authUser.Name, StringComparison.Ordinal));

                    // A name missing from Dashboard.Users is skipped without an error, and the
                    // method still returns Success.
                    if (user != null)
                    {
                        user.Password = hashedPassword;
                        _parametersSettings.Save();
                    }
                }
            }

            //Cancellation requested during the validation
            if (cancellationToken.IsCancellationRequested)
            {
                // This second check can fire after settings were already saved, so cancellation
                // here does not undo the change.
                _logger.LogWarning("Cancellation requested during the validation");
                return await Task.FromCanceled<Result<AuthenticatedUser?>>(cancellationToken);
            }

            return await Task.FromResult(Result.Success<AuthenticatedUser?>(authUser));
        }

        // This point is reached when the old credentials were accepted but no user value came
        // back; the caller gets ErrorService.
        _logger.LogError("Error setting the old password, with error with the message: {message}",
            resultAuthenticateApiKeyAsync.Error.Message);

        //User is null.   
        return await Task.FromResult(Result.Failure<AuthenticatedUser?>(BackendUserService.ErrorService()));
    }

    /// <summary>
    /// The message embeds the user name, which is also passed as the error's third argument.
    /// </summary>
    public static Error InvalidUserName(string? userName)
    {
        return new Error(BackendUserServiceErrors.InvalidUserName,
            "The username '" + userName + "' does not exist", userName);
    }

    /// <summary>
    /// Used for every wrong or missing password in Login, so the message does not say which stored
    /// hash was checked.
    /// </summary>
    public static Error InvalidPassword(string? userName)
    {
        return new Error(BackendUserServiceErrors.InvalidPassword,
            "The password for the username '" + userName + "' is incorrect", userName);
    }

    /// <summary>
    /// Takes no user name, because the case it reports has no user to name.
    /// </summary>
    public static Error ErrorService()
    {
        return new Error(BackendUserServiceErrors.ErrorService, "Error service");
    }
}
