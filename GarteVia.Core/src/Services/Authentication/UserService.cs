/*
 * Turns claims into an AuthenticatedUser, either from a ClaimsPrincipal passed by the caller or
 * from the user of the current HTTP context, and fills a LocalUser's account and domain from the
 * current Windows identity. Every method works synchronously and wraps its outcome in a Result
 * inside a Task. The one exception is a cancellation seen by GetUserFromHttpIdentity, which
 * returns a cancelled task. Failures carry an Error built by the static factories at the bottom,
 * each keyed by the matching UserServiceErrors value. An application is resolved by matching its
 * claim to a configured ApplicationSettings name.
 */
using System.Security.Claims;
using System.Security.Principal;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using GarteVia.Core.Authentication;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Core.Services.Authentication;

public class UserService : IUserService
{
    /// <summary>
    /// Each value is the code of the Error built by the static factory of the same name, so
    /// renaming a value means renaming its factory too.
    /// </summary>
    public enum UserServiceErrors
    {
        EmptyUserName,
        EmptyUserGuid,
        NoSessionFound,
        InvalidSession,
        EmptyLocalAccount,
        EmptyDomain,
        NullHttpUser,
        NotAuthenticatedHttpUser,
        InvalidHttpUser,
        NoUserRoles,
    }

    private readonly ILogger<UserService> _logger;
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IBackend             _backend;
    private readonly SpLdapSettings       _ldapSettings;
    private readonly ApplicationsSettings _applicationsSettings;

    /// <summary>
    /// Every dependency is required. A null one throws ArgumentNullException naming that parameter,
    /// so a misconfigured container fails at construction rather than on first use.
    /// </summary>
    public UserService(
        ILogger<UserService> logger,
        IHttpContextAccessor httpContext,
        IBackend                      backend,
        SpLdapSettings                ldapSettings,
        ApplicationsSettings          applicationsSettings)
    {
        _logger               = logger          ?? throw new ArgumentNullException(nameof(logger));
        _httpContextAccessor  = httpContext     ?? throw new ArgumentNullException(nameof(httpContext));
        _backend              = backend         ?? throw new ArgumentNullException(nameof(backend));
        _ldapSettings         = ldapSettings    ?? throw new ArgumentNullException(nameof(ldapSettings));
        _applicationsSettings = applicationsSettings ?? throw new ArgumentNullException(nameof(applicationsSettings));
    }

    /// <summary>
    /// Reads the custom claim types and fails on only two conditions. These are an empty UserName
    /// claim (EmptyUserName) and no Roles claim (NoUserRoles). Every other field falls back to a
    /// default instead of failing, and the token is never checked.
    /// </summary>
    public Task<Result<AuthenticatedUser>> GetAuthenticatedUserFromClaimsPrincipal(ClaimsPrincipal? claimsPrincipal, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(GetAuthenticatedUserFromClaimsPrincipal));

        AuthenticatedUser user = new();

        string userGuid = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == "user_guid")?.Value ?? string.Empty;
        // Guid is Guid.Empty for both a missing and a malformed claim.
        user.Guid = Guid.TryParse(userGuid, out Guid parsedUserGuid) ? parsedUserGuid : Guid.Empty;
        user.Name = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.UserName)?.Value ?? string.Empty;
        // The name is validated before Login is read because Login falls back to it.
        if (string.IsNullOrEmpty(user.Name))
        {
            _logger.LogError("Name is empty");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(EmptyUserName()));
        }

        // For example, a principal with UserName "user1" and no Login claim gets Login "user1".
        user.Login = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.Login)?.Value ?? user.Name;
        // The claim is looked up twice. It yields -1 when absent or not an Int32: "42" becomes 42,
        // while "42a" becomes -1.
        user.Identifier = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.Identifier)?.Value is not null
            ? int.TryParse(claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.Identifier)?.Value, out int identifier)
                  ? identifier
                  : -1
            : -1;
        string applicationName = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.Application)?.Value ?? string.Empty;

        // The application is set only when the claim matches a configured name exactly, using
        // case-sensitive string equality. Otherwise it keeps its default, whereas
        // GetUserFromHttpIdentity fails in that case.
        if (! string.IsNullOrEmpty(applicationName))
        {
            ApplicationSettings? app = _applicationsSettings.Applications.Where(a => a.Name == applicationName)
                                                      .FirstOrDefault();
            if (app is not null)
            {
                user.Application = app;
            }
        }

        // Every Roles claim is collected, and duplicates are kept.
        List<string>? roles = claimsPrincipal.Claims.Where(c => c.Type == CustomClaims.Roles)
                                             .Select(c => c.Value)
                                             .ToList();
        if (roles is not null && roles.Count > 0)
        {
            user.Roles = roles.Select(role =>
                                      {
                                          // Enum.TryParse is case-sensitive here, so "admin"
                                          // against a member Admin maps to Unknown. A user whose
                                          // only role claim is unrecognised still passes the count
                                          // check with a single Unknown role.
                                          if (! Enum.TryParse(role, out UserRole userRole))
                                          {
                                              return UserRole.Unknown;
                                          }

                                          return userRole;
                                      })
                              .ToList();
        }
        else
        {
            _logger.LogError("No roles found");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(NoUserRoles()));
        }

        // A missing or malformed session claim gives Guid.Empty, and the method does not fail.
        user.SessionId = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.SessionId)?.Value is not null
            ? Guid.TryParse(claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.SessionId)?.Value,  out Guid sessionId)
                  ? sessionId
                  : Guid.Empty
            : Guid.Empty;
        // The text is parsed with the current culture and converted to local time; a value with
        // unspecified kind is treated as UTC by ToLocalTime. A missing or unparseable claim
        // becomes the moment of the call.
        user.AccessTokenExpiryTime = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.AccessTokenExpiration)?.Value is not null
            ? DateTime.TryParse(claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.AccessTokenExpiration)?.Value, out DateTime accessTokenExpiryTime)
                  ? accessTokenExpiryTime.ToLocalTime()
                  : DateTime.Now
            : DateTime.Now;

        return Task.FromResult(Result.Success(user));
    }

    /// <summary>
    /// Uses the standard ClaimTypes plus the custom Application claim. It checks each requirement
    /// in order and returns the first failure. On success it copies the configured ApiKey into
    /// AuthenticationKey.
    /// </summary>
    public Task<Result<AuthenticatedUser>> GetUserFromHttpIdentity(CancellationToken cancellationToken)
    {
        _logger.LogTrace(nameof(GetUserFromHttpIdentity));

        ClaimsPrincipal? claimsPrincipal = _httpContextAccessor.HttpContext?.User;
        if (claimsPrincipal is null || claimsPrincipal.Identity is null)
        {
            // The result is NullHttpUser either way. Only the log differs: in development the
            // error is logged only when AuthenticateAtStartup is off, while outside development it
            // is always logged.
            if (_backend.Builder.Environment.IsDevelopment())
            {
                if (! _backend.Args.AuthenticateAtStartup)
                {
                    _logger.LogError("HttpContext is null. Normal behaviour in console mode or AuthenticateAtStartup is disabled");
                }
            }
            else
            {
                _logger.LogError("HttpContext is null. Normal behaviour in console mode or AuthenticateAtStartup is disabled");
            }

            return Task.FromResult(Result.Failure<AuthenticatedUser>(NullHttpUser()));
        }

        // An identity that is not a ClaimsIdentity is reported with the same NullHttpUser error as
        // a missing one. This check runs before the authentication check so that claimsIdentity
        // can name the user there.
        if (claimsPrincipal.Identity is not ClaimsIdentity claimsIdentity)
        {
            _logger.LogError("Identity is empty");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(NullHttpUser()));
        }

        if (claimsPrincipal.Identity?.IsAuthenticated                                                                         != true)
        {
            _logger.LogError("User " + claimsPrincipal.Identity.Name + " is not authenticated");
            // The errors below pass the identity's name, or the user name claim once it is known.
            return Task.FromResult(Result.Failure<AuthenticatedUser>(NotAuthenticatedHttpUser(claimsIdentity.Name ?? string.Empty)));
        }

        // Cancellation is observed only at this point, after the identity checks. It yields a
        // cancelled task rather than a failed Result, so callers awaiting it get an
        // OperationCanceledException.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Cancellation requested");
            return Task.FromCanceled<Result<AuthenticatedUser>>(cancellationToken);
        }

        // A missing or non-GUID NameIdentifier returns InvalidHttpUser.
        string? userGuid = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == ClaimTypes.NameIdentifier)?.Value;
        if (! Guid.TryParse(userGuid, out Guid parsedUserGuid))
        {
            _logger.LogError("User " + claimsIdentity.Name + " doesn't have guid identifier");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(InvalidHttpUser(claimsIdentity.Name ?? string.Empty)));
        }

        // Lacking a Name claim fails here, unlike the claims-principal method, where Login can
        // fall back to the name.
        string? userName = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == ClaimTypes.Name)?.Value;
        if (string.IsNullOrEmpty(userName))
        {
            _logger.LogError("User " + claimsIdentity.Name + " doesn't have username identifier");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(InvalidHttpUser(claimsIdentity.Name ?? string.Empty)));
        }

        string? applicationName = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == CustomClaims.Application)?.Value;
        if (string.IsNullOrEmpty(applicationName))
        {
            _logger.LogError("User " + userName + " doesn't have application name identifier");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(InvalidHttpUser(userName)));
        }

        // The same exact-name lookup as in GetAuthenticatedUserFromClaimsPrincipal, but here an
        // unknown application is a failure. A missing application, a missing ApiKey and a missing
        // claim all report InvalidHttpUser with the user name.
        ApplicationSettings? application = _applicationsSettings.Applications
                                             .Where(app => app.Name == applicationName)
                                             .FirstOrDefault();
        if (application is null)
        {
            _logger.LogError("User " + applicationName + " doesn't have an application");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(InvalidHttpUser(userName)));
        }

        if (string.IsNullOrEmpty(application.ApiKey))
        {
            _logger.LogError("User " + application.Name + " doesn't have an apikey in application");
            return Task.FromResult(Result.Failure<AuthenticatedUser>(InvalidHttpUser(userName)));
        }

        // Unrecognised role names become Unknown. The list may be empty, since this path has no
        // NoUserRoles check.
        List<UserRole> roles = claimsPrincipal.Claims.Where(c => c.Type == ClaimTypes.Role)
                                              .Select(c => Enum.TryParse(c.Value, out UserRole userRole)
                                                               ? userRole
                                                               : UserRole.Unknown)
                                              .ToList();

        // Only these five properties are set. Login, Identifier, SessionId and
        // AccessTokenExpiryTime keep their defaults on this path.
        return Task.FromResult(Result.Success(new AuthenticatedUser
                                              {
                                                  Guid             = parsedUserGuid,
                                                  Name             = userName,
                                                  Application      = application,
                                                  AuthenticationKey  = application.ApiKey,
                                                  Roles            = roles
                                              }));
    }

    /// <summary>
    /// Mutates the given LocalUser rather than returning a new one. If no Windows identity is
    /// available, the user's existing LocalAccount and Domain are validated as they are.
    /// </summary>
    public Task<Result> UpdateUserFromWindowsSession(LocalUser user, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace(nameof(UpdateUserFromWindowsSession));

        using WindowsIdentity? windowsIdentity = WindowsIdentity.GetCurrent();

        if (windowsIdentity is not null)
        {
            user.LocalAccount= windowsIdentity.Name.Split('\\')[1];
            user.Domain = windowsIdentity.Name.Split('\\')[0];
        }

        // The account is checked before the domain, so a user missing both reports only
        // EmptyLocalAccount.
        if (string.IsNullOrEmpty(user.LocalAccount))
        {
            _logger.LogError("Cannot find empty local account of the current user");
            return Task.FromResult(Result.Failure(EmptyLocalAccount()));
        }

        // The error carries user.Name, not the Windows account, so it is empty if the caller never
        // set Name.
        if (string.IsNullOrEmpty(user.Domain))
        {
            _logger.LogError("Cannot find a local domain of the user " + user.Name + ". Will will use integrated LDAP authentication");
            return Task.FromResult(Result.Failure(EmptyDomain(user.Name)));
        }

        return Task.FromResult(Result.Success());
    }

    public static Error EmptyUserName()
    {
        return new Error(UserServiceErrors.EmptyUserName, "Empty username");
    }

    public static Error EmptyUserGuid()
    {
        return new Error(UserServiceErrors.EmptyUserGuid, "Empty user guid");
    }

    /// <summary>
    /// The user name is passed both in the message and as the third Error argument, as in
    /// InvalidSession, EmptyDomain and NotAuthenticatedHttpUser.
    /// </summary>
    public static Error NoSessionFound(string userName)
    {
        return new Error(UserServiceErrors.NoSessionFound, "No session found for user " + userName, userName);
    }

    /// <summary>
    /// The message holds the session id that was presented; the session found for the user is not
    /// included.
    /// </summary>
    public static Error InvalidSession(string userName, Guid sessionId)
    {
        return new Error(UserServiceErrors.InvalidSession, $"Session {sessionId} is different from the session found for user {userName}.", userName);
    }

    public static Error EmptyLocalAccount()
    {
        return new Error(UserServiceErrors.EmptyLocalAccount, "Empty local account");
    }

    public static Error EmptyDomain(string userName)
    {
        return new Error(UserServiceErrors.EmptyDomain, "Empty local domain of the user " + userName, userName);
    }

    public static Error NullHttpUser()
    {
        return new Error(UserServiceErrors.NullHttpUser, "Null http user");
    }

    public static Error NotAuthenticatedHttpUser(string userName)
    {
        return new Error(UserServiceErrors.NotAuthenticatedHttpUser, "User " + userName + " is not authenticated", userName);
    }

    /// <summary>
    /// Unlike NotAuthenticatedHttpUser, the user name appears only in the message and is not passed
    /// as a separate Error argument.
    /// </summary>
    public static Error InvalidHttpUser(string userName)
    {
        return new Error(UserServiceErrors.InvalidHttpUser, "User " + userName + " does not have correct claims");
    }

    public static Error NoUserRoles()
    {
        return new Error(UserServiceErrors.NoUserRoles, "User does not have roles");
    }
}
