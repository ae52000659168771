/*
 * Serves the dashboard login page. GET sends a user who is already signed in with the Dashboard
 * role to the Dashboard page. Otherwise it shows an info message when a ReturnUrl query value is
 * present, or, in development with startup authentication, pre-fills the credentials. POST checks
 * the bound fields, adds an ApiKey request header chosen by environment, and authenticates against
 * the "SpCookie" scheme, whose principal is the current user while loginService.Login runs. On
 * success the access token's claims are signed in under the dashboard scheme and the user is
 * redirected to Dashboard; each failure returns the page with a TempData error message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;
using Jalvavel.Authentication.Services.Authentication;
using GarteVia.Core;
using GarteVia.Core.Authentication;
using GarteVia.Core.Messaging;
using GarteVia.Core.Users;
using GarteVia.Service.Pages.Models;
using ObvaTec.Enums;
using Jalvavel.Single.Constants;
using Jalvavel.Single.Helpers;

namespace GarteVia.Service.Pages;

/// <summary>
/// Index (Main / Main window) Page Model.
/// </summary>
public class IndexModel : BaseModel
{
    private readonly ILogger<IndexModel> _logger;
    /// <summary>
    /// Supplies the host environment, the startup arguments and the domain flag that both handlers
    /// read.
    /// </summary>
    private readonly IBackend backend;
    private readonly ILoginService loginService;
    
    /// <summary>
    /// The user name to authenticate.
    /// </summary>
    [BindProperty]
    [Required(ErrorMessage = "User Name is required")]
    public required string Username { get; set; } = string.Empty;

    /// <summary>
    /// The password to authenticate.
    /// </summary>
    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "Password is required")]
    public required string Password { get; set; } = string.Empty;

    /// <summary>
    /// Signal if the login is remembered or not.
    /// </summary>
    [BindProperty]
    public bool RememberMe { get; set; }

    /// <inheritdoc />
    public IndexModel(ILogger<IndexModel> logger, IBackend backend, ILoginService loginService)
    {
        // Every dependency is required, so a null argument throws ArgumentNullException at
        // construction.
        this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.backend = backend ?? throw new ArgumentNullException(nameof(backend));
        this.loginService = loginService ?? throw new ArgumentNullException(nameof(loginService));
    }

    /// <summary>
    /// The on get.
    /// </summary>
    public override IActionResult OnGet()
    {
        this._logger.LogTrace("()");

        // The base result is discarded; only this method decides the response.
        base.OnGet();

        // The role name comes from the UserRole enum, so the role claim must equal the member name
        // Dashboard exactly.
        if (this.User != null && this.User.Identity != null && this.User.Identity.IsAuthenticated && this.User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Dashboard)!))
        {
            // Check if we have ReturnUrl in query string
            if (this.HttpContext.Request.Query != null && this.HttpContext.Request.Query.Count > 0 && this.HttpContext.Request.Query.ContainsKey(CustomClaims.ReturnUrl))
            {
                // Passes the ReturnUrl query value on to the Dashboard page as the route value
                // returnUrl.
                return this.RedirectToPage("./Dashboard", new
                {
                    returnUrl = this.HttpContext.Request.Query[CustomClaims.ReturnUrl]
                });
            }

            return this.RedirectToPage("./Dashboard");
        }

        // Reached only when the user is not authenticated or lacks the Dashboard role, so a
        // ReturnUrl here shows the login form with an info message and clears any earlier error.
        if (this.HttpContext.Request.Query != null && this.HttpContext.Request.Query.Count > 0 && this.HttpContext.Request.Query.ContainsKey(CustomClaims.ReturnUrl))
        {
            // Error was triggered when a page has not the permissions to be reached, so log has been reached
            this.TempData["ErrorMessage"] = null;

            this.TempData["InfoMessage"] = "Invalid return URL, please login";
            return this.Page();
        }

        // Both the Development environment and the AuthenticateAtStartup argument are needed. Only
        // the bound properties are set, and the user must still submit the form.
        if (Microsoft.Extensions.Hosting.HostEnvironmentEnvExtensions.IsDevelopment(this.backend.Application.Environment)
            && this.backend.Args.AuthenticateAtStartup)
        {
            this._logger.LogDebug("Starting background authentication");
        
            if (this.backend.IsOnSpDomain)
            {
                // On the domain the current OS account name is used; off it a fixed name is set
                // and Password stays empty, so a POST would fail on the empty-password check
                // unless one is typed.
                Username = Environment.UserName;
            }
            else
            {
                Username = "admin";
            }

            if (this.backend.IsOnSpDomain)
            {
                // The password comes from decrypting a stored value with CipherHelper, using the
                // Base64 form of a byte key.
                Password = CipherHelper.DecryptString(BackendUserKeys.BackendSpDomainUserPasswordEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64));
            }
        }
        
        return this.Page();
    }
    

    /// <summary>
    /// The login.
    /// </summary>
    public async new Task<IActionResult> OnPost()
    {
        this._logger.LogTrace("()");

        // The base result is ignored; `new` hides the base OnPost because this one returns a Task.
        base.OnPost();

        if (this.User != null && this.User.Identity != null && this.User.Identity.IsAuthenticated && this.User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Dashboard)!))
        {
            return this.RedirectToPage("./Dashboard");
        }
     
        // The Required attributes on Username and Password feed this state.
        if (!this.ModelState.IsValid)
        {
            this._logger.LogWarning("Model state is invalid when login. No cookie");
            this.TempData["ErrorMessage"] = "Model state is invalid when login. No cookie";
            return this.Page();
        }

        this._logger.LogTrace("Username: {name}", Username);
        
        if (string.IsNullOrEmpty(Username))
        {
            this._logger.LogWarning("Username is empty, go to login page");
            this.TempData["ErrorMessage"] = "Username is empty, go to login page";
            return this.Page();
        }
        
        if (string.IsNullOrEmpty(Password))
        {
            this._logger.LogWarning("Password is empty, go to login page");
            this.TempData["ErrorMessage"] = "Password is empty, go to login page";
            return this.Page();
        }
        
        // The header is added to the incoming request so the SpCookie handler can read it, with
        // the same IsDevelopment test choosing the development or production key.
        HttpContext.Request.Headers.Append("ApiKey", Microsoft.Extensions.Hosting.HostEnvironmentEnvExtensions.IsDevelopment(this.backend.Application.Environment) ? CipherHelper.DecryptString(DashboardKeys.DashboardApiKeyDevelopmentEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)) : CipherHelper.DecryptString(DashboardKeys.DashboardApiKeyProductionEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)));
        // AuthenticateAsync runs the handler without changing HttpContext.User, and a failed
        // result carries a null Principal, which leads to the branch below.
        AuthenticateResult dash = await this.HttpContext.AuthenticateAsync("SpCookie");
        if (dash == null || dash.Principal == null || dash.Principal == null)
        {
            this._logger.LogWarning("User {name} is not registered in Application.", Username);
            this.TempData["ErrorMessage"] = "Login on Application is required before login here";
            return this.Page();
        }

        // Backup user before signin
        ClaimsPrincipal backupUser = this.HttpContext.User.Clone();

        // Login requires to user valid permission, create temp user
        this.HttpContext.User = dash.Principal;

        // Remove previous authentication
        Response.Cookies.Delete(DashboardAuthenticationUserDefaults.AuthenticationScheme);

        this._logger.LogTrace("Login for {name}", this.Username);
        Result<AuthenticatedUser> authentication = await this.loginService.Login(this.Username, this.Password);
        // On failure the original user is restored. On success HttpContext.User stays the SpCookie
        // principal until the signed-in user replaces it.
        if (authentication.IsFailure)
        {
            // Recover previous user after login attempt
            this.HttpContext.User = backupUser;
            this._logger.LogWarning("SP Dashboard Authentication: Invalid login for {0}, {1}", this.Username, authentication.Error.Message);
            this.TempData["ErrorMessage"] = $"Invalid Login, {authentication.Error.Message}.";
            return this.Page();
        }
        
        if (authentication.IsSuccess)
        {
            this._logger.LogTrace("User {name} authenticated", this.Username);
            AuthenticatedUser authenticatedUser = authentication.Value;
            JwtSecurityTokenHandler tokenHandler = new JwtSecurityTokenHandler();
            // ReadJwtToken only parses the token and checks neither signature nor lifetime; a
            // malformed token throws ArgumentException.
            JwtSecurityToken token = tokenHandler.ReadJwtToken(authenticatedUser.AccessToken);

            // Build claims incluiding token claims
            // "name" => username, permissions (groups and user groups "UserGroup[]")
            ClaimsIdentity identity = new ClaimsIdentity(DashboardAuthenticationUserDefaults.AuthenticationScheme, CustomClaims.Name, CustomClaims.Roles);

            foreach (Claim claim in token.Claims)
            {
                identity.AddClaim(claim);
            }

            ClaimsPrincipal user = new ClaimsPrincipal(identity);
            // RememberMe makes the cookie persistent across browser restarts. ExpiresUtc is the
            // token's exp, so the session ends with the access token; a token without exp gives
            // DateTime.MinValue.
            AuthenticationProperties authenticationProperties = new AuthenticationProperties
            {
                IsPersistent = RememberMe,
                AllowRefresh = true,
                ExpiresUtc = token.ValidTo
            };

            await this.HttpContext.SignInAsync(DashboardAuthenticationUserDefaults.AuthenticationScheme, user, authenticationProperties);
            // SignInAsync only writes the cookie for later requests, so the user is also set for
            // the rest of this one.
            this.HttpContext.User = user;
        }
        
        this._logger.LogInformation("User {name} logged in", this.Username);
        
        this.TempData["InfoMessage"] = "Redirecting to previous page";
        // The redirect always targets Dashboard without a returnUrl, and TempData carries the info
        // message across it.
        return RedirectToPage("./Dashboard");
    }
}
