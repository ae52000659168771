/*
 * Authenticates callers with an API-key check, issues refresh and access tokens, renews them from
 * an existing access token and refresh token, and revokes a user's stored refresh state. Login and
 * Refresh may each build a LocalUser filled from the Windows session and LDAP. They pass that
 * LocalUser, or else the AuthenticatedUser, to the token service. The refresh token is stored
 * through a scoped IDbUserService when the application uses SQL authentication, and in the shared
 * IMemoryCache otherwise. The cache also holds per-user session dictionaries under
 * "Session-{guid}"; Login creates or updates them, and Refresh requires a matching entry in them.
 * Checks that fail log an error and return a failed Result, while a requested cancellation
 * surfaces as an exception from awaiting a canceled task.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.Services.Backend;
using Jalvavel.Authentication.Services.Database;
using GarteVia.Core;
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Authentication;
using GarteVia.Core.Services.Database;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Enums;
using ObvaTec.Errors;
using ObvaTec.Sessions;
using ZalneBex.Core.SqlData;
using Jalvavel.Single.Constants;
using Jalvavel.Single.Helpers;
using System.Security.Claims;

namespace Jalvavel.Authentication.Services.Authentication;

/// <summary>
/// Keeps no per-call state in fields. Everything that must survive between Login, Refresh and
/// Revoke lives in the injected IMemoryCache or behind IDbUserService, so two instances see the
/// same logins as long as they share that cache and database.
/// </summary>
public class LoginService : ILoginService
{
    private readonly ILogger<LoginService> _logger;
    private readonly IApplicationService _applicationService;
    private readonly IBackend _backend;
    private readonly IUserService _userService;
    private readonly ILdapService _ldapService;
    private readonly ITokenService _tokenService;
    /// <summary>
    /// Used to open a fresh DI scope around each database step, so the scoped IDbInfo and
    /// IDbUserService are resolved per operation and disposed when the enclosing block ends.
    /// </summary>
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly SpLdapSettings _ldapSettings;
    private readonly AuthenticationSettings _authenticationSettings;
    /// <summary>
    /// Shared store for three key families used below: "Logins-{userName}" holding a list of user
    /// guids, AuthConstants.TokenCachePrefix plus a guid holding a refresh token, and
    /// "Session-{guid}" holding a dictionary of sessions keyed by session id.
    /// </summary>
    private readonly IMemoryCache _cache;
    private readonly IUserContext _userContext;
    private readonly ApplicationsSettings _applicationsSettings;
    private readonly IBackendUserService _backendUserService;
    /// <summary>
    /// Static, so one lock covers every LoginService instance. Login takes it around
    /// read-modify-write of the cached guid lists and session dictionaries, because those objects
    /// are changed in place while they sit in the cache.
    /// </summary>
    private static readonly object _loginsCacheLock = new object();

    public LoginService(ILogger<LoginService> logger, IApplicationService applicationService, IBackend backend, IUserService userService, ILdapService ldapService,
        ITokenService tokenService, IServiceScopeFactory serviceScopeFactory, SpLdapSettings ldapSettings, AuthenticationSettings authenticationSettings,
        IMemoryCache cache, IUserContext userContext, ApplicationsSettings applicationsSettings, IBackendUserService backendUserService)
    {
        // Every dependency is checked here, so a missing registration fails at construction rather
        // than as a NullReferenceException partway through a login.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _applicationService = applicationService ?? throw new ArgumentNullException(nameof(applicationService));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _userService = userService ?? throw new ArgumentNullException(nameof(userService));
        _ldapService = ldapService ?? throw new ArgumentNullException(nameof(ldapService));
        _tokenService = tokenService ?? throw new ArgumentNullException(nameof(tokenService));
        _serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        _ldapSettings = ldapSettings ?? throw new ArgumentNullException(nameof(ldapSettings));
        _authenticationSettings = authenticationSettings ?? throw new ArgumentNullException(nameof(authenticationSettings));
        _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        _applicationsSettings = applicationsSettings ?? throw new ArgumentNullException(nameof(applicationsSettings));
        _backendUserService = backendUserService ?? throw new ArgumentNullException(nameof(backendUserService));
    }

    /// <summary>
    /// Ordinal, case-sensitive match of a configured application against the caller's application
    /// name from the user context. Revoke returns early when that name is null, so a null-named
    /// setting is never matched there.
    /// </summary>
    private bool IsCorrectApplicationName(ApplicationSettings app)
    {
        return app.Name == _userContext.Application;
    }

    /// <summary>
    /// Clears the refresh state for one user. SQL-authenticated applications delete the stored
    /// refresh token and drop every cached session of that user. Other applications delete the
    /// cached refresh tokens for each guid recorded under the user's login list. Missing state is
    /// treated as already revoked and returns success.
    /// </summary>
    public async Task<Result> Revoke(string userName, CancellationToken cancellationToken)
    {
        _logger.LogTrace("Enter LoginService.Logout: {userName}", userName);

        // An empty or null userName falls back to the name from the user context. Only when both
        // are missing does the call fail with InvalidHttpContext.
        if(string.IsNullOrEmpty(userName))
        {
            if(_userContext.UserName == null)
            {
                this._logger.LogError("No username provided while attempting to logout");
                return Result.Failure<AuthenticatedUser>(InvalidHttpContext());
            }
            else
            {
                userName = _userContext.UserName;
                this._logger.LogTrace("No username provided while attempting to logout. Attempting to login using user context username {userName}", userName);
            }
        }

        if(_userContext.Application == null)
        {
            this._logger.LogError("No HTTP context found while attempting to login - application context not defined");
            return Result.Failure<AuthenticatedUser>(InvalidHttpContext());
        }

        // The application is looked up from settings by name rather than taken from the caller. If
        // several settings share a name, the first one in configuration order is used.
        var app = _applicationsSettings.Applications.Where(IsCorrectApplicationName).FirstOrDefault();
        if(app == null)
        {
            this._logger.LogError("Application {application} not found while attempting to logout", _userContext.Application);
            return Result.Failure<AuthenticatedUser>(ApplicationService.UnknownApplicatioName(_userContext.Application));
        }

        if (app.SqlAuthentication)
        {
            // The scope lives until the method returns, which keeps dbUserService valid across
            // both awaited calls below.
            using var dbScope = _serviceScopeFactory.CreateScope();

            var dbUserService = dbScope.ServiceProvider.GetRequiredService<IDbUserService>();

            var getUserResult = await dbUserService.GetUser(userName, cancellationToken);
            if (getUserResult.IsFailure)
            {
                _logger.LogError("Cannot locate user '{userName}' in SQL db", userName);
                return Result.Failure<AuthenticatedUser>(getUserResult.Error);
            }

            // A successful lookup with no row skips all cleanup and still reports success with the
            // given name.
            if (getUserResult.Value != null)
            {
                var userEntity = getUserResult.Value;
                // With no stored refresh token there is nothing to delete. The method returns
                // before touching the session cache, so cached sessions for this user survive in
                // this case.
                if (string.IsNullOrEmpty(userEntity.UserRefreshToken))
                {
                    this._logger.LogWarning("Refresh token not found for user");
                    return Result.Success(new AuthenticatedUser() { Name = userName });
                }

                // Only the name is set on the AuthenticatedUser passed here, so DeleteRefreshToken
                // has to identify the row by name alone.
                var deleteTokenResult = await dbUserService.DeleteRefreshToken(new AuthenticatedUser() { Name = userName }, cancellationToken);
                if (deleteTokenResult.IsFailure)
                {
                    this._logger.LogError("Refresh token not found for user '{userName}'", userName);
                    return Result.Failure<AuthenticatedUser>(deleteTokenResult.Error);
                }

                // Sessions are cached per user guid, so an empty guid has no session key to clear.
                if (userEntity.UserGuid != Guid.Empty)
                {
                    var cachedSessionId = $"Session-{userEntity.UserGuid}";
                    var sessionDictionary = _cache.Get<Dictionary<Guid, Session>>(cachedSessionId);
                    if (sessionDictionary != null)
                    {
                        // Removing the whole dictionary ends every session of the user at once,
                        // not only the caller's. A later Refresh for any of those sessions then
                        // fails with NoSessionFound.
                        _cache.Remove(cachedSessionId);
                    }
                }
            }
        }
        else
        {
            // Non-SQL applications keep no database row. The cached list under "Logins-{userName}"
            // is the only record of which guids hold refresh tokens for this name.
            var userCacheKeyName = "Logins-" + userName;

            var existingguidsList = _cache.Get<List<Guid>>(userCacheKeyName);
            // No list means the user never logged in through the cache path, or the entry was
            // already removed. Either way revocation succeeds with nothing to do.
            if (existingguidsList == null)
            {
                this._logger.LogWarning("Refresh token not found for user");
                return Result.Success(new AuthenticatedUser() { Name = userName });
            }

            foreach (var existingGuid in existingguidsList)
            {
                // Each guid in the list maps to its own refresh-token entry under the
                // "refreshtoken-" key prefix. For example, a list of two guids leads to two
                // lookups and up to two removals.
                var cacheKey = $"refreshtoken-{existingGuid}";

                var existingToken = _cache.Get<string>(cacheKey);
                if (existingToken != null)
                {
                    _cache.Remove(cacheKey);
                }
            }

            // The list itself is removed last, after the per-guid entries, so that the next Login
            // starts a fresh list.
            _cache.Remove(userCacheKeyName);
        }

        return Result.Success(new AuthenticatedUser() { Name = userName });
    }

    /// <summary>
    /// Error codes carried by the two Error factories below. Callers can match on the enum value
    /// instead of the message text.
    /// </summary>
    public enum LoginServiceErrors
    {
        InvalidHttpContext, ErrorService
    }

    public static Error InvalidHttpContext()
    {
        return new Error(LoginServiceErrors.InvalidHttpContext, "No HTTP Context provided while attempting to login.");
    }

    public static Error ErrorService()
    {
        return new Error(LoginServiceErrors.ErrorService, "Unexpected error encountered while authenticating.");
    }

    /// <summary>
    /// Full sign-in pipeline. It validates the API key, checks the user against the SQL store or
    /// the backend user service, optionally builds a LocalUser from the Windows session and LDAP,
    /// issues a refresh token, stores it in the database or the cache, sets up or reuses a cached
    /// session, and issues an access token. Each step depends on the previous one: the session id
    /// must be set before GenerateAccessToken so it is on the object passed in.
    /// </summary>
    async Task<Result<AuthenticatedUser>> ILoginService.Login(string userName, string password, CancellationToken cancellationToken, string sessionId)
    {
        _logger.LogTrace("Enter LoginService.Login: {userName}", userName);

        // userName and password are handed to the API-key check as a pair. A failure ends the
        // login. A success with a null value falls through to the final else and returns
        // ErrorService.
        var apiKeyLoginResult = await _applicationService.AuthenticateApiKey(userName, password, cancellationToken);
        if (apiKeyLoginResult.IsFailure)
        {
            _logger.LogError("Error found while attempting to login with provided Api key. {ErrorMessage}", apiKeyLoginResult.Error.Message);
            return Result.Failure<AuthenticatedUser>(apiKeyLoginResult.Error);
        }

        if(apiKeyLoginResult.Value != null)
        {
            // The user and its application come from the API-key result, not from the user
            // context, so the application's SqlAuthentication flag is the one tied to the key.
            var user = new AuthenticatedUser(apiKeyLoginResult.Value);
            var app = apiKeyLoginResult.Value.Application;

            // The NoUser and UserIdentreg names are excluded from the SQL check, so those names
            // never need a database row even in SQL-authenticated applications.
            if ((app != null) && (app.SqlAuthentication) && !string.Equals(userName, ApiUserNames.NoUser, StringComparison.Ordinal) && !string.Equals(userName, ApiUserNames.UserIdentreg, StringComparison.Ordinal))
            {
                using var dbScope = _serviceScopeFactory.CreateScope();

                var dbInfo = dbScope.ServiceProvider.GetRequiredService<IDbInfo>();
                // An unconfigured database is a hard failure here rather than a fall back to the
                // cache path.
                if (dbInfo.IsDatabaseConfigured())
                {
                    var dbUserService = dbScope.ServiceProvider.GetRequiredService<IDbUserService>();

                    // Only real users may go through the database login. A key that resolves to a
                    // non-user identity is rejected with NoUserRoles.
                    if (user.IsUser)
                    {
                        var findResult = await dbUserService.Login(user, cancellationToken);
                        if (findResult.IsFailure)
                        {
                            _logger.LogError("Error found while attempting to login user {userName}.", user.Name);
                            return Result.Failure<AuthenticatedUser>(findResult.Error);
                        }
                    }
                    else
                    {
                        _logger.LogError("API application '{apiName}' attempted login using provided user username {userName}.", user.Name, user.Name);
                        return Result.Failure<AuthenticatedUser>(UserService.NoUserRoles());
                    }

                    // Awaiting a task created by Task.FromCanceled throws a TaskCanceledException,
                    // so a cancellation ends the call with an exception rather than a failed
                    // Result.
                    if(cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning("Operation canceled by user");
                        return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                    }
                }
                else
                {
                    _logger.LogError("The database is not configured correctly");
                    return Result.Failure<AuthenticatedUser>(DbInfo.BadConfiguration());
                }
            }
            // These special users used by other services don't need to be in the SQL database
            else if((app != null) && (string.Equals(app.Name, nameof(ApplicationName.SpDeployment), StringComparison.Ordinal) || 
                (string.Equals(app.Name, nameof(ApplicationName.SP_API), StringComparison.Ordinal) && (string.Equals(userName, ApiUserNames.UserIdentreg, StringComparison.Ordinal)))))
            {
                // Reached only for the SpDeployment application, or for SP_API with the
                // UserIdentreg name. These users are checked against the backend user service
                // instead of SQL. Every other non-SQL login skips user lookup entirely.
                if (user.IsUser)
                {
                    var findResult = await _backendUserService.Login(user, cancellationToken);
                    if (findResult.IsFailure)
                    {
                        _logger.LogError("Error found while attempting to login user {userName}.", user.Name);
                        return Result.Failure<AuthenticatedUser>(findResult.Error);
                    }
                }
                else
                {
                    _logger.LogError("API application '{apiName}' attempted login using provided user username '{userName}'.", user.Name, user.Name);
                    return Result.Failure<AuthenticatedUser>(UserService.NoUserRoles());
                }

                if(cancellationToken.IsCancellationRequested)
                {
                    _logger.LogWarning("Operation canceled by user");
                    return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                }
            }

            // Stays null unless the backend runs with internal identification and the user's
            // domain matches. When it is null, the plain user is used for token generation.
            LocalUser? localUser = null;
            if (_backend.Args.UseSpIdentification)
            {
                // We're attempting to login via the internal identification. We need to be running under the internal domain and service account to pull data from Active Directory.
                localUser = new LocalUser(user);
                // Fills the LocalUser from the current Windows session. Its Domain and
                // LocalAccount are read below, so this must run before the domain comparison.
                var updateResult = await _userService.UpdateUserFromWindowsSession(localUser, cancellationToken);
                if (updateResult.IsFailure)
                {
                    _logger.LogError("Error found while updating user from windows session");
                    return Result.Failure<AuthenticatedUser>(updateResult.Error);
                }

                if (!_ldapService.IsConfigured.Result.Value)
                {
                    return Result.Failure<AuthenticatedUser>(LdapService.BadConfiguration());
                }

                // The expected domain name is decrypted from stored constants with CipherHelper on
                // every call. Only users whose Windows domain equals it, compared ordinally, get
                // LDAP details.
                var decryptedDomainBase64 = Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64);
                var decryptedDomainName = CipherHelper.DecryptString(BackendUserKeys.BackendSpDomainNameEncrypted, decryptedDomainBase64);
                if (string.Equals(localUser.Domain, decryptedDomainName, StringComparison.Ordinal))
                {
                    var ldapDetailsResult = await _ldapService.GetLdapDetailsFromSpNetwork(localUser.LocalAccount, cancellationToken);
                    if (ldapDetailsResult.IsFailure)
                    {
                        _logger.LogError("Error encountered while recovering Ldap details for user {userAccount}.", localUser.LocalAccount);
                        return Result.Failure<AuthenticatedUser>(ldapDetailsResult.Error);
                    }
                    else
                    {
                        // A successful lookup that returns no details leaves LdapDetails as set by
                        // the Windows session update, and the login continues.
                        if(ldapDetailsResult.Value != null)
                        {
                            localUser.LdapDetails = ldapDetailsResult.Value;
                        }
                    }

                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning("Operation canceled by user");
                        return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                    }
                }
                else
                {
                    _logger.LogError("User not found on {domain} network", localUser.Domain);
                    // Clearing localUser makes every later `localUser ?? user` fall back to the
                    // API-key user. The merged roles at the end are also skipped.
                    localUser = null;
                }
            }

            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning("Operation canceled by user");
                return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
            }

            // Checked before any token is produced, so a misconfigured token service fails the
            // login without writing a refresh token anywhere.
            if (!_tokenService.IsConfigured.Result.Value)
            {
                return Result.Failure<AuthenticatedUser>(TokenService.BadConfiguration());
            }

            // Passing the LocalUser when present lets the token service see the Windows and LDAP
            // data. The resulting token is still stored on user, and copied to localUser below.
            var getRefreshTokenResult = await _tokenService.GenerateRefreshToken(localUser ?? user, cancellationToken);
            if (getRefreshTokenResult.IsFailure)
            {
                _logger.LogError("Error generating refresh token for user '{userName}'", userName);
                return Result.Failure<AuthenticatedUser>(getRefreshTokenResult.Error);
            }

            // A null token with no failure skips storage entirely. The login then continues to
            // issue an access token without any refresh token being recorded.
            if (getRefreshTokenResult.Value != null)
            {
                user.RefreshToken = getRefreshTokenResult.Value;
                // Local clock time. For example, with RefreshExpirationInMinutes at 1440, a login
                // at 09:00 sets an expiry of 09:00 the next day.
                user.RefreshTokenExpiryTime = DateTime.Now.AddMinutes(_authenticationSettings.RefreshExpirationInMinutes);

                if (localUser != null)
                {
                    localUser.RefreshToken = user.RefreshToken;
                    localUser.RefreshTokenExpiryTime = user.RefreshTokenExpiryTime;
                }

                // Mirrors the condition of the earlier SQL check, so only users who passed the
                // database login have their refresh token written to the database.
                if (app != null && app.SqlAuthentication && !string.Equals(userName, ApiUserNames.NoUser, StringComparison.Ordinal) && !string.Equals(userName, ApiUserNames.UserIdentreg, StringComparison.Ordinal)) // We don't care so much about storing the NoUser session
                {
                    using var dbScope = _serviceScopeFactory.CreateScope();

                    var dbInfo = dbScope.ServiceProvider.GetRequiredService<IDbInfo>();
                    if (dbInfo.IsDatabaseConfigured())
                    {
                        var dbUserService = dbScope.ServiceProvider.GetRequiredService<IDbUserService>();

                        if (user.IsUser)
                        {
                            // Login passes true here, where Refresh passes false for the same
                            // call.
                            var updateResult = await dbUserService.UpdateRefreshToken(user, true, cancellationToken);
                            if (updateResult.IsFailure)
                            {
                                _logger.LogError("Error encountered while updating refresh token for user '{userName}'", user.Name);
                                return Result.Failure<AuthenticatedUser>(updateResult.Error);
                            }
                        }
                        else
                        {
                            _logger.LogError("API application '{apiName}' attempted login using provided user username {userName}.", user.Name, user.Name);
                            return Result.Failure<AuthenticatedUser>(UserService.NoUserRoles());
                        }

                        if(cancellationToken.IsCancellationRequested)
                        {
                            _logger.LogWarning("Operation canceled by user");
                            return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                        }
                    }
                    else
                    {
                        _logger.LogError("The database is not configured correctly");
                        return Result.Failure<AuthenticatedUser>(DbInfo.BadConfiguration());
                    }
                }
                else
                {
                    // Taken by every non-SQL application, and by NoUser and UserIdentreg logins in
                    // SQL applications. The guid list recorded here is what Revoke walks.
                    var userCacheKeyName = "Logins-" + user.Name;
                    lock (_loginsCacheLock)
                    {
                        var existingGuidsList = _cache.Get<List<Guid>>(userCacheKeyName);
                        // The list is created on first use. A guid is added only once, so repeated
                        // logins with the same guid keep one entry. The Set calls store the same
                        // list object with no expiry.
                        if (existingGuidsList == null)
                        {
                            existingGuidsList = new List<Guid>() { user.Guid };
                            _cache.Set(userCacheKeyName, existingGuidsList);
                        }
                        else if (!existingGuidsList.Contains(user.Guid))
                        {
                            existingGuidsList.Add(user.Guid);
                            _cache.Set(userCacheKeyName, existingGuidsList);
                        }
                    }

                    var cacheKey2 = AuthConstants.TokenCachePrefix + user.Guid;
                    // The refresh token entry gets an absolute expiry equal to
                    // user.RefreshTokenExpiryTime. Once it passes, the cache drops the token and a
                    // Refresh on this path reports an invalid refresh token.
                    _cache.Set(cacheKey2, user.RefreshToken, user.RefreshTokenExpiryTime);
                }
            }

            // Stored in UTC, unlike the local-time refresh expiry. For example, with
            // ExpirationInMinutes at 15, the access token expires 15 minutes after the login.
            user.AccessTokenExpiryTime = DateTime.Now.AddMinutes(_authenticationSettings.ExpirationInMinutes).ToUniversalTime();
            if (localUser != null)
            {
                localUser.AccessTokenExpiryTime = user.AccessTokenExpiryTime;
            }

            // A caller-supplied session id that parses as a Guid must already exist in the cached
            // dictionary for this user guid. A stale or unknown id fails the login instead of
            // silently starting a new session.
            if(!string.IsNullOrEmpty(sessionId) && Guid.TryParse(sessionId, out Guid parsedSessionId))
            {
                user.SessionId = parsedSessionId;

                var cachedSessionId = $"Session-{user.Guid}";
                var sessionDictionary = _cache.Get<Dictionary<Guid, Session>>(cachedSessionId);
                if (sessionDictionary == null)
                {
                    this._logger.LogError("No session found for user {userName}", user.Name);
                    return Result.Failure<AuthenticatedUser>(UserService.NoSessionFound(user.Name));
                }

                Session? userSession;
                // The dictionary key is the session id, so a missing key and a null stored value
                // are both treated as no session.
                if (!sessionDictionary.TryGetValue(user.SessionId, out userSession) || (userSession == null))
                {
                    this._logger.LogError("Session {sessionId} not found for user {userName}", user.SessionId, user.Name);
                    return Result.Failure<AuthenticatedUser>(UserService.NoSessionFound(user.Name));
                }

                if (userSession.UserId == Guid.Empty)
                {
                    this._logger.LogError("No UserId attached to cached session");
                    return Result.Failure<AuthenticatedUser>(UserService.InvalidSession(user.Name, user.SessionId));
                }

                // The id held inside the session must equal the requested id. A dictionary entry
                // filed under a different key than its own SessionId is rejected as an invalid
                // session.
                if(!string.Equals(userSession.SessionId.ToString(), user.SessionId.ToString(), StringComparison.Ordinal))
                {
                    this._logger.LogError("Cache key SessionId does not match internal SessionId");
                    return Result.Failure<AuthenticatedUser>(UserService.InvalidSession(user.Name, user.SessionId));
                }

                // The cached session is replaced with a new Session built from it, stored under
                // the same id, while holding the shared lock.
                var updatedSession = new Session(userSession);
                lock (_loginsCacheLock)
                {
                    sessionDictionary[updatedSession.SessionId] = updatedSession;
                    _cache.Set(cachedSessionId, sessionDictionary);
                }
            }

            // No user session or new user session
            if (string.IsNullOrEmpty(sessionId) || !Guid.TryParse(sessionId, out _) || user.SessionId == Guid.Empty)
            {
                // Runs when no usable session id was supplied. For example, an empty string, or
                // "abc" failing Guid.TryParse, both lead here and produce a fresh Session for
                // user.Guid. A valid, found id has already set SessionId, so this is skipped.
                var newSession = new Session(user.Guid);
                user.SessionId = newSession.SessionId;

                var cachedSessionId = $"Session-{user.Guid}";
                lock (_loginsCacheLock)
                {
                    // The read happens inside the lock, so two concurrent logins for the same user
                    // add their sessions to one dictionary instead of one overwriting the other.
                    var sessionDictionary = _cache.Get<Dictionary<Guid, Session>>(cachedSessionId);
                    if(sessionDictionary == null)
                    {
                        sessionDictionary = new Dictionary<Guid, Session>();
                        sessionDictionary[newSession.SessionId] = newSession;

                        _cache.Set(cachedSessionId, sessionDictionary);
                    }
                    else
                    {
                        sessionDictionary[newSession.SessionId] = newSession;
                        _cache.Set(cachedSessionId, sessionDictionary);
                    }
                }
            }

            // The session id is copied to localUser before the access token is generated from it,
            // so the token carries the same session as the cached entry.
            if(localUser != null)
            {
                localUser.SessionId = user.SessionId;
            }

            var getAccessTokenResult = await _tokenService.GenerateAccessToken(localUser ?? user, cancellationToken);
            if (getAccessTokenResult.IsFailure)
            {
                _logger.LogError("Error encountered while generating access token for user '{userName}'", userName);
                return Result.Failure<AuthenticatedUser>(getAccessTokenResult.Error);
            }

            if (getAccessTokenResult.Value != null)
            {
                user.AccessToken = getAccessTokenResult.Value;
            }

            // Roles are merged after the access token was generated, so this only changes the
            // roles on the returned user object, not the token's contents.
            if (localUser != null)
            {
                // Add any roles from the remote system that aren't already found in the local system
                foreach (var role in localUser.Roles)
                {
                    if (!user.Roles.Contains(role))
                    {
                        user.Roles.Add(role);
                    }
                }

            }

            // The returned user carries both tokens, both expiries and the session id. The
            // LocalUser is discarded.
            return Result.Success(user);
        }
        else
        {
            _logger.LogError("Error found while attempting to login with provided Api key. {ErrorMessage}", apiKeyLoginResult.Error.Message);
            return Result.Failure<AuthenticatedUser>(ErrorService());
        }
    }

    /// <summary>
    /// Renews tokens for a user identified by a previously issued access token. It requires a
    /// refresh token, a cached session whose UserId matches the token's user, and a stored refresh
    /// token equal to the one supplied. Then it issues a new refresh token and a new access token
    /// with fresh expiries. No API-key check happens here; the user, application and session id all
    /// come from the access token's claims.
    /// </summary>
    async Task<Result<AuthenticatedUser>> ILoginService.Refresh(string accessToken, string refreshToken, CancellationToken cancellationToken)
    {
        _logger.LogTrace("Enter LoginService. Login accesstoken");

        // The user's identity is taken only from this ClaimsPrincipal. A null principal with no
        // failure ends in ErrorService through the outer else.
        var tokenResult = await _tokenService.GetClaimsPrincipalFromAccessToken(accessToken, cancellationToken);
        if (tokenResult.IsFailure)
        {
            _logger.LogError("Error encountered while obtaining ClaimsPrincipal from LDAP server. {message}.", tokenResult.Error.Message);
            return Result.Failure<AuthenticatedUser>(tokenResult.Error);
        }

        if (tokenResult.Value != null)
        {
            if(cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning("Operation canceled by user");
                return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
            }

            // The returned user carries Guid, SessionId and Application from the claims, and each
            // of them drives a lookup below.
            var getUserResult = await _userService.GetAuthenticatedUserFromClaimsPrincipal(tokenResult.Value, cancellationToken);
            if (getUserResult.IsFailure)
            {
                _logger.LogError("Error encountered while parsing ClaimsPrincipal to AuthenticatedUser. {message}", getUserResult.Error.Message);
                return Result.Failure<AuthenticatedUser>(getUserResult.Error);
            }

            if (getUserResult.Value != null)
            {
                var user = getUserResult.Value;

                if(cancellationToken.IsCancellationRequested)
                {
                    _logger.LogWarning("Operation canceled by user");
                    return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                }

                // Make sure we can access and refresh this token
                if (string.IsNullOrEmpty(refreshToken))
                {
                    // Checked before any cache or database access, so an empty refresh token never
                    // reaches the comparisons below.
                    _logger.LogError("Refresh Token not provided from API");
                    return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                }

                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogWarning("Operation canceled by user");
                    return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                }


                // Validate that this session is valid
                var cachedSessionId = $"Session-{user.Guid}";
                // The session must still be in the cache. After a Revoke on the SQL path, or after
                // the cache drops the entry, refresh fails with NoSessionFound.
                var sessionDictionary = _cache.Get<Dictionary<Guid, Session>>(cachedSessionId);
                if (sessionDictionary == null)
                {
                    this._logger.LogError("No session found for user {userName}", user.Name);
                    return Result.Failure<AuthenticatedUser>(UserService.NoSessionFound(user.Name));
                }

                Session? userSession;
                if (!sessionDictionary.TryGetValue(user.SessionId, out userSession) || (userSession == null))
                {
                    this._logger.LogError("Session {sessionId} not found for user {userName}", user.SessionId, user.Name);
                    return Result.Failure<AuthenticatedUser>(UserService.NoSessionFound(user.Name));
                }

                if (userSession.UserId == Guid.Empty)
                {
                    this._logger.LogError("No UserId attached to cached session");
                    return Result.Failure<AuthenticatedUser>(UserService.InvalidSession(user.Name, user.SessionId));
                }

                // Unlike Login, which compares session ids, this ties the session to its owner. A
                // session id taken from another user's token fails here even if it exists in this
                // user's dictionary.
                if (!string.Equals(userSession.UserId.ToString(), user.Guid.ToString(), StringComparison.Ordinal))
                {
                    this._logger.LogError("UserId in cached session does not equal UserId in access token");
                    return Result.Failure<AuthenticatedUser>(UserService.InvalidSession(user.Name, user.SessionId));
                }

                // The session is replaced with a new Session built from it and written back under
                // the same key. This path does not take _loginsCacheLock.
                var updatedSession = new Session(userSession);

                sessionDictionary[updatedSession.SessionId] = updatedSession;
                _cache.Set(cachedSessionId, sessionDictionary);

                // See if we're a local user (not in Ldap) then generate a local token to allow us to generate UPDATED claims
                LocalUser? localUser = null;
                // Same LocalUser construction as in Login, repeated so that the new tokens reflect
                // current Windows and LDAP data rather than the claims of the old token.
                if (_backend.Args.UseSpIdentification)
                {
                    // We're attempting to login via the internal identification. We need to be running under the internal domain and service account to pull data from Active Directory.
                    localUser = new LocalUser(user);
                    var updateUserResult = await _userService.UpdateUserFromWindowsSession(localUser, cancellationToken);
                    if (updateUserResult.IsFailure)
                    {
                        _logger.LogError("Error found while updating user from windows session");
                        return Result.Failure<AuthenticatedUser>(updateUserResult.Error);
                    }

                    if (!_ldapService.IsConfigured.Result.Value)
                    {
                        return Result.Failure<AuthenticatedUser>(LdapService.BadConfiguration());
                    }

                    var decryptedDomainBase64 = Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64);
                    var decryptedDomainName = CipherHelper.DecryptString(BackendUserKeys.BackendSpDomainNameEncrypted, decryptedDomainBase64);

                    // Only users on the matching domain keep a LocalUser. Others fall back to the
                    // claims-based user for both token calls.
                    if (string.Equals(localUser.Domain, decryptedDomainName, StringComparison.Ordinal))
                    {
                        var getLdapDetailsResult = await _ldapService.GetLdapDetailsFromSpNetwork(localUser.LocalAccount, cancellationToken);
                        if (getLdapDetailsResult.IsFailure)
                        {
                            _logger.LogError("Error encountered while recovering Ldap details for user {userAccount}.", localUser.LocalAccount);
                            return Result.Failure<AuthenticatedUser>(getLdapDetailsResult.Error);
                        }
                        else
                        {
                            if (getLdapDetailsResult.Value != null)
                            {
                                localUser.LdapDetails = getLdapDetailsResult.Value;
                            }
                        }

                        if(cancellationToken.IsCancellationRequested)
                        {
                            _logger.LogWarning("Operation canceled by user");
                            return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                        }
                    }
                    else
                    {
                        _logger.LogError("User not found on {domain} network", localUser.Domain);
                        localUser = null;
                    }
                }

                // The application comes from the token's claims, which decides whether the refresh
                // token is checked in the database or in the cache.
                var app = user.Application;
                if (app != null && app.SqlAuthentication)
                {
                    using var dbScope = _serviceScopeFactory.CreateScope();

                    var dbInfo = dbScope.ServiceProvider.GetRequiredService<IDbInfo>();
                    if (dbInfo.IsDatabaseConfigured())
                    {
                        var dbUserService = dbScope.ServiceProvider.GetRequiredService<IDbUserService>();

                        if (user.IsUser)
                        {
                            // The database row is fetched by name. A failed query fails the
                            // refresh, and a missing row is rejected just below.
                            var userEntityResult = await dbUserService.GetUser(user.Name, cancellationToken);
                            if (userEntityResult.IsFailure)
                            {
                                _logger.LogError("Cannot locate user '{userName}' in SQL db", user.Name);
                                return Result.Failure<AuthenticatedUser>(userEntityResult.Error);
                            }

                            // If GetUser succeeds but returns no row, the refresh is rejected.
                            if (userEntityResult.Value == null)
                            {
                                _logger.LogError("Refresh token not found for user");
                                return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                            }

                            if(  userEntityResult.Value != null)
                            {
                                var userEntity = userEntityResult.Value;

                                if (string.IsNullOrEmpty(userEntity.UserRefreshToken))
                                {
                                    _logger.LogError("Refresh token not found for user");
                                    return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                                }

                                // Ordinal comparison against the stored value, so a refresh token
                                // is accepted only while it is the latest one written for this
                                // user.
                                if (!string.Equals(userEntity.UserRefreshToken, refreshToken, StringComparison.Ordinal))
                                {
                                    _logger.LogError("Refresh token not valid");
                                    return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                                }

                                // A null stored expiry makes this lifted comparison false, so the
                                // token counts as unexpired. The user's expiry from the claims is
                                // then kept by the null-coalescing assignment below.
                                if (userEntity.RefreshTokenExpiry < DateTime.Now)
                                {
                                    _logger.LogError("Refresh token has expired");
                                    return Result.Failure<AuthenticatedUser>(TokenService.ExpiredRefreshToken());
                                }

                                // The refresh token keeps the expiry it was given at login.
                                user.RefreshTokenExpiryTime = userEntity.RefreshTokenExpiry ?? user.RefreshTokenExpiryTime;
                            }
                        }
                        else
                        {
                            _logger.LogError("API application '{apiName}' attempted login using provided user username {userName}.", user.Name, user.Name);
                            return Result.Failure<AuthenticatedUser>(UserService.NoUserRoles());
                        }

                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logger.LogWarning("Operation canceled by user");
                            return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                        }
                    }
                    else
                    {
                        _logger.LogError("The database is not configured correctly");
                        return Result.Failure<AuthenticatedUser>(DbInfo.BadConfiguration());
                    }
                }
                else
                {
                    // On the cache path, expiry is enforced by the cache entry's own absolute
                    // expiry. An expired token is simply missing here and reports
                    // InvalidRefreshToken rather than ExpiredRefreshToken.
                    var cacheKey2 = AuthConstants.TokenCachePrefix + user.Guid;
                    var getTokenResult2 = _cache.Get<string>(cacheKey2);
                    if (getTokenResult2 == null)
                    {
                        _logger.LogError("Refresh token not found for user");
                        return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                    }

                    if (!string.Equals(getTokenResult2, refreshToken, StringComparison.Ordinal))
                    {
                        _logger.LogError("Refresh token not valid");
                        return Result.Failure<AuthenticatedUser>(TokenService.InvalidRefreshToken());
                    }
                }

                // Checked only after the old refresh token is validated, so a bad refresh token
                // fails with its own error even when the token service is misconfigured.
                if (!_tokenService.IsConfigured.Result.Value)
                {
                    return Result.Failure<AuthenticatedUser>(TokenService.BadConfiguration());
                }

                // A new refresh token replaces the old one on every successful refresh. Once it is
                // stored below, the old token no longer matches.
                var getRefreshTokenResult = await _tokenService.GenerateRefreshToken(localUser ?? user, cancellationToken);
                if (getRefreshTokenResult.IsFailure)
                {
                    _logger.LogError("Error generating refresh token for user '{userName}'", user.Name);
                    return Result.Failure<AuthenticatedUser>(getRefreshTokenResult.Error);
                }

                if (getRefreshTokenResult.Value != null)
                {
                    user.RefreshToken = getRefreshTokenResult.Value;

                    if (localUser != null)
                    {
                        localUser.RefreshToken = user.RefreshToken;
                    }

                    if (app != null && app.SqlAuthentication)
                    {
                        using var dbScope = _serviceScopeFactory.CreateScope();

                        var dbInfo = dbScope.ServiceProvider.GetRequiredService<IDbInfo>();
                        if (dbInfo.IsDatabaseConfigured())
                        {
                            var dbUserService = dbScope.ServiceProvider.GetRequiredService<IDbUserService>();

                            if (user.IsUser)
                            {
                                // Refresh passes false where Login passes true. On this path
                                // user.RefreshTokenExpiryTime still holds the expiry read from the
                                // database row.
                                var updateResult = await dbUserService.UpdateRefreshToken(user, false, cancellationToken);
                                if(updateResult.IsFailure)
                                {
                                    _logger.LogError("Error encountered while updating refresh token for user '{userName}'", user.Name);
                                    return Result.Failure<AuthenticatedUser>(updateResult.Error);
                                }
                            }
                            else
                            {
                                _logger.LogError("API application '{apiName}' attempted login using provided user username {userName}.", user.Name, user.Name);
                                return Result.Failure<AuthenticatedUser>(UserService.NoUserRoles());
                            }

                            if(cancellationToken.IsCancellationRequested)
                            {
                                _logger.LogWarning("Operation canceled by user");
                                return await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
                            }
                        }
                        else
                        {
                            _logger.LogError("The database is not configured correctly");
                            return Result.Failure<AuthenticatedUser>(DbInfo.BadConfiguration());
                        }
                    }
                    else
                    {
                        var cacheKey2 = AuthConstants.TokenCachePrefix + user.Guid;
                        // This is stored with an absolute expiry, as at the first login.
                        user.RefreshTokenExpiryTime = DateTime.Now.AddMinutes(_authenticationSettings.RefreshExpirationInMinutes);
                        // Unlike the database path, each refresh here moves the cached expiry
                        // forward. For example, with RefreshExpirationInMinutes at 1440,
                        // refreshing at 17:00 makes the new token valid until 17:00 the next day.
                        _cache.Set(cacheKey2, user.RefreshToken, user.RefreshTokenExpiryTime);
                    }
                }

                // Set before GenerateAccessToken, so it is on the object passed in. The value is
                // in UTC, matching Login.
                user.AccessTokenExpiryTime = DateTime.Now.AddMinutes(_authenticationSettings.ExpirationInMinutes).ToUniversalTime();

                if (localUser != null)
                {
                    localUser.AccessTokenExpiryTime = user.AccessTokenExpiryTime;
                }

                // The session id from the old access token's claims is still on the user, so the
                // new access token continues the same cached session.
                var getAccessTokenResult = await _tokenService.GenerateAccessToken(localUser ?? user, cancellationToken);
                if (getAccessTokenResult.IsFailure)
                {
                    _logger.LogError("Error encountered while generating access token for user '{userName}'", user.Name);
                    return Result.Failure<AuthenticatedUser>(getAccessTokenResult.Error);
                }

                if(getAccessTokenResult.Value != null)
                {
                    user.AccessToken = getAccessTokenResult.Value;
                }

                // Unlike Login, roles from the LocalUser are not merged into the returned user
                // here.
                return Result.Success(user);
            }
            else
            {
                // Reached when the claims parse succeeds but yields no user, which the caller sees
                // as the generic ErrorService.
                _logger.LogError("Claims were not properly parsed into the AuthenticatedUser");
                return Result.Failure<AuthenticatedUser>(ErrorService());
            }
        }
        else
        {
            _logger.LogError("Claims were not properly parsed into the AuthenticatedUser");
            return Result.Failure<AuthenticatedUser>(ErrorService());
        }
    }
}
