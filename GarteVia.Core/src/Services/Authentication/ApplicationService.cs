using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using ObvaTec.Enums;
using ObvaTec.Errors;
using System.Linq;
using System.Security.Claims;

namespace GarteVia.Core.Services.Authentication;

/// <summary>
/// Service for handling applications-related operations, where user-applications relation is needed.
/// </summary>
public class ApplicationService : IApplicationService
{
    public enum ApplicationServiceErrors
    {
        EmptyApiKey,
        UnknownApiKey,
        UnknownApplicatioName,
        InvalidApplicationContext
    }

    private readonly ILogger<ApplicationService> _logger;
    private readonly IBackend _backend;
    private readonly ITokenService _tokenService;
    private readonly IUserService _userService;
    private readonly ApplicationsSettings _applicationsSettings;
    private readonly IHttpContextAccessor _httpContext;

    /// <summary>
    /// Initializes a new instance of the <see cref="ApplicationService"/> class using the provided <see 
    /// cref="ILogger{TCategoryName}"/> instance.
    /// </summary>
    /// <param name="logger">The logger used to log information and errors for this service. Cannot be <see langword="null"/>.</param>
    /// <param name="backend">The backend service responsible for managing application state and operations. Cannot be <see
    /// langword="null"/>.</param>
    /// <param name="tokenService">The service used to handle authentication tokens for applications. Cannot be <see langword="null"/>.</param>
    /// <param name="userService">The service providing user-related operations, such as managing user information. Cannot be <see
    /// langword="null"/>.</param>
    /// <param name="applicationsSettings">The settings configuration for applications managed by this service. Cannot be <see langword="null"/>.</param>
    /// <param name="httpContext">The service that provides access to the current HTTP context. Cannot be <see langword="null"/>.</param>
    /// <exception cref="ArgumentNullException">Thrown if any of the parameters are <see langword="null"/>.</exception>
    public ApplicationService(ILogger<ApplicationService> logger, IBackend backend, ITokenService tokenService, IUserService userService, ApplicationsSettings applicationsSettings, IHttpContextAccessor httpContext)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _tokenService = tokenService ?? throw new ArgumentNullException(nameof(tokenService));
        _userService = userService ?? throw new ArgumentNullException(nameof(userService));
        _applicationsSettings = applicationsSettings ?? throw new ArgumentNullException(nameof(applicationsSettings));
        _httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
    }

    /// <summary>
    /// Asynchronously authenticates a user and determines their associated application context.
    /// </summary>
    /// <remarks>This method performs authentication by interacting with the identity provider and validates the
    /// user's application context based on the provided username and application configuration. If the specified
    /// username or application name is invalid, or if the user context is mismatched with the application name, the
    /// method returns a failure result with an appropriate error message.</remarks>
    /// <param name="userName">The username of the user to authenticate. If null or empty, the application's default user is used.</param>
    /// <param name="password">The password for the specified user. May be null if password authentication is not required.</param>
    /// <param name="cancellationToken">A cancellation token that can be used to cancel the asynchronous operation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a <see cref="Result{T}"/> object
    /// with the authenticated user details if successful, or a failure result with an error message if authentication
    /// fails.</returns>
    public async Task<Result<AuthenticatedUser>> AuthenticateApiKey(string userName, string? password, CancellationToken cancellationToken)
    {
        _logger.LogDebug(ObvaTec.Const.LogMessage.EntryMethod);

        // Exit if user already cancelled operation
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning($"Exit method: {ObvaTec.Const.LogMessage.TokenCancellationRequested}");

            // Cancellation is reported by awaiting an already-cancelled task, so the caller sees
            // an OperationCanceledException rather than a failure Result.
            return (Result<AuthenticatedUser>)await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
        }

        Result<AuthenticatedUser> httpResult = await _userService.GetUserFromHttpIdentity(cancellationToken);
        // For development use, create a user for backend app from args, if user does not exist
        if (_backend.Builder.Environment.IsDevelopment() && httpResult.IsFailure && _backend.Status != BackendStatus.Operative && _backend.Args.AuthenticateAtStartup)
        {
            httpResult = Result.Success<AuthenticatedUser>(new AuthenticatedUser { Name = (!string.IsNullOrEmpty(_backend.Args.UserName)) ? _backend.Args.UserName : "Swa Admin", AuthenticationKey = _backend.Args.ApiKey });
        }

        // A failed identity lookup is passed on unchanged, so the caller gets the user service's
        // own error.
        if (httpResult.IsFailure)
        {
            // Call failure is fail
            _logger.LogError($"Exit method: {httpResult.Error.Message}");

            return Result.Failure<AuthenticatedUser>(httpResult.Error);
        }
        else if (httpResult.Value != null)
        {
            // Works on a new AuthenticatedUser built from the HTTP result, so the name, roles and
            // password set below land on that object.
            AuthenticatedUser user = new AuthenticatedUser(httpResult.Value);

            // Check app name from api key
            ApplicationSettings? app = _applicationsSettings.Applications.Where(app => app.ApiKey == user.AuthenticationKey).FirstOrDefault();
            if (app == null)
            {
                _logger.LogError("Exit method: Unknown application from ApiKey.");

                // The unmatched key is put into the error message and its data.
                return Result.Failure<AuthenticatedUser>(UnknownApiKey(user.AuthenticationKey));
            }

            // Exit if user and app context mismatch in Central application
            if (string.Equals(app.Name, Enum.GetName(typeof(ApplicationName), ApplicationName.Central), StringComparison.Ordinal) && !_backend.IsOnSpDomain)
            {
                _logger.LogError($"Exit method: Invalid application context for '{app.Name}'");

                return Result.Failure<AuthenticatedUser>(InvalidApplicationContext(app.Name));
            }

            // Exit if user and app context mismatch in Service application
            if (string.Equals(app.Name, Enum.GetName(typeof(ApplicationName), ApplicationName.Service), StringComparison.Ordinal) && _backend.BackendType != BackendApplication.Center)
            {
                _logger.LogError($"Exit method: Invalid application context for '{app.Name}'");

                return Result.Failure<AuthenticatedUser>(InvalidApplicationContext(app.Name));
            }

            // Exit if user and app context mismatch in Manager application. Managers are allowed Managers role
            if (string.Equals(app.Name, Enum.GetName(typeof(ApplicationName), ApplicationName.Manager), StringComparison.Ordinal))
            {
                bool isManager = false;
                // Without an HTTP context or the manager cookie, isManager stays false and the
                // Manager application is rejected.
                if (_httpContext.HttpContext != null &&
                    _httpContext.HttpContext.Request.Cookies.ContainsKey("GarteViaManagerCookie") == true)
                {
                    // Extract value from the Cookie
                    AuthenticateResult? scheme = _httpContext.HttpContext.AuthenticateAsync("GarteViaManagerCookie").Result;
                    if (scheme?.Succeeded == true)
                    {
                        DateTimeOffset? expires = scheme.Properties.ExpiresUtc;
                        // A missing ExpiresUtc counts as expired, so only cookies with a future
                        // expiry pass.
                        if (expires != null && expires > DateTimeOffset.UtcNow)
                        {
                            // Get the user's claims principal
                            ClaimsPrincipal? principal = scheme.Principal;
                            // The role name comes from the enum member name, so it must match the
                            // role claim written into the cookie exactly.
                            if (principal?.IsInRole(UserRole.Manager.ToString()) == true)
                            {
                                // User is a Manager of this application, skip the context check
                                isManager = true;
                            }
                        }
                    }
                }

                if (!isManager)
                {
                    _logger.LogError($"Exit method: Invalid application context for '{app.Name}'");

                    return Result.Failure<AuthenticatedUser>(InvalidApplicationContext(app.Name));
                }
            }

            // Setup authenticated user properties
            user.Name = string.IsNullOrEmpty(userName) ? app.DefaultUser : userName;
            // Fails when both the given name and DefaultUser are empty.
            if (string.IsNullOrEmpty(user.Name))
            {
                _logger.LogError("Exit method: Cannot create Authentication since that name is wrong.");

                return Result.Failure<AuthenticatedUser>(UserService.EmptyUserName());
            }

            // Every authenticated user gets the User role added to whatever roles were copied in.
            user.Roles.Add(UserRole.User);
            // A null password is stored as empty, so Password is never null after this line.
            user.Password = password ?? string.Empty;
            user.Application = app;

            // Exit if user already cancelled operation
            if (cancellationToken.IsCancellationRequested)
            {
                _logger.LogWarning($"Exit method: {ObvaTec.Const.LogMessage.TokenCancellationRequested}");

                return (Result<AuthenticatedUser>)await Task.FromCanceled<AuthenticatedUser>(cancellationToken);
            }

            return Result.Success<AuthenticatedUser>(user);
        }

        _logger.LogError("Exit method: Authentication failed since cannot retrieve user Http.");

        // Reached only when the HTTP lookup succeeded but gave a null user.
        return Result.Failure<AuthenticatedUser>(UserService.NullHttpUser());
    }

    #region error messages

    public static Error EmptyApiKey()
    {
        return new Error(ApplicationServiceErrors.EmptyApiKey, "Application ApiKey cannot be empty.");
    }

    public static Error UnknownApiKey(string apiKey)
    {
        return new Error(ApplicationServiceErrors.UnknownApiKey, "Unknown Application from ApiKey " + apiKey + ".", apiKey);
    }

    public static Error UnknownApplicatioName(string name)
    {
        return new Error(ApplicationServiceErrors.UnknownApplicatioName, "Unknown Application named " + name + ".", name);
    }

    public static Error InvalidApplicationContext(string applicationName)
    {
        return new Error(ApplicationServiceErrors.InvalidApplicationContext, "Incorrect Application context running " + applicationName + ".", applicationName);
    }

    #endregion
}
