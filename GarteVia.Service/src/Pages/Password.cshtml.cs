/*
 * Serves a Razor page where a signed-in administrator changes their own password. GET and both
 * POST handlers repeat the same gate in the same order: authenticated, then in the Administrator
 * role, with an extra domain check on GET. The change handler validates the bound form fields
 * first. It then authenticates the request with the dashboard API-key scheme and swaps the request
 * principal. Finally it passes the original user's name and the two passwords to the backend user
 * service, deleting the login cookie only on success.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Jalvavel.Authentication.Services.Backend;
using GarteVia.Core;
using GarteVia.Core.Users;
using GarteVia.Service.Pages.Models;
using GarteVia.Service.Pages.Utils;
using ObvaTec.Enums;
using ObvaTec.Extensions;
using Jalvavel.Single.Constants;
using Jalvavel.Single.Helpers;

namespace GarteVia.Service.Pages;

/// <summary>
/// Page model whose handlers each return early with a redirect, Forbid or the page on the first
/// failed check, leaving the outcome in TempData.
/// </summary>
public class PasswordModel : BaseModel
{
    private readonly ILogger<PasswordModel> _logger;
    /// <summary>
    /// Supplies the domain flag checked on GET and the application environment used to choose the
    /// API key.
    /// </summary>
    private readonly IBackend _backend;
    private readonly IBackendUserService _backendUserService;
    
    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "Old Password is required")]
    public required string OldPassword
    {
        get => _oldPassword;
        set => _oldPassword = value;
    }
    
    /// <summary>
    /// The pattern needs at least one lowercase letter, one uppercase letter, one digit and one
    /// listed special character, with ten or more characters and no whitespace, &lt; or &gt;. For
    /// example "Abcdefgh1!" passes, while "abcdefgh1!" fails for lack of an uppercase letter.
    /// </summary>
    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "New Password is required")]
    [MinLength(10, ErrorMessage = "Password must contain at least 10 characters")]
    [RegularExpression(@"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)(?=.*[@$!%*?&^#()[\]{}|\\/\-+_.:;=,~`])[^\s<>]{10,}$",
        ErrorMessage = "Password must contain at least 10 characters, including at least 1 uppercase letter, at least 1 lowercase letter, at least one number and a special character.")]
    public required string NewPassword1
    {
        get => _newPassword1;
        set => _newPassword1 = value;
    }
    
    /// <summary>
    /// A mismatch with NewPassword1 makes ModelState invalid, so the change handler stops before
    /// any backend call.
    /// </summary>
    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "Confirmation Password is required")]
    [Compare(nameof(NewPassword1), ErrorMessage = "New Password and Confirmation Password must match")]
    public required string NewPassword2
    {
        get => _newPassword2;
        set => _newPassword2 = value;
    }
    
    /// <summary>
    /// Backing fields start empty, so the properties never read as null before binding.
    /// </summary>
    private string _oldPassword = string.Empty;
    private string _newPassword1 = string.Empty;
    private string _newPassword2 = string.Empty;

    /// <summary>
    /// A null dependency throws ArgumentNullException at construction time instead of failing later
    /// inside a handler.
    /// </summary>
    public PasswordModel(ILogger<PasswordModel> logger, IBackend backend, IBackendUserService backendUserService)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _backendUserService = backendUserService ?? throw new ArgumentNullException(nameof(backendUserService));
    }

    /// <summary>
    /// Unauthenticated users are redirected, non-administrators get Forbid, and a domain-restricted
    /// account is redirected with an alert.
    /// </summary>
    public override IActionResult OnGet()
    {
        _logger.LogTrace("GET /password requested");

        base.OnGet();

        if (User.Identity is not { IsAuthenticated: true })
        {
            _logger.LogWarning("Unhauthenticated user is trying to access password change");
            return RedirectToPage("/AdminIndex");
        }

        // Enum.GetName turns the role value into its member name, so the check compares against
        // the string "Administrator".
        if (!User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)))
        {
            _logger.LogWarning("User {Username} is trying to access password change but is not administrator", User.Identity.Name);
            return Forbid();
        }

        // Blocks the page when the backend reports an SP domain and the signed-in name equals the
        // account name of the running process.
        if (_backend.IsOnSpDomain && User.Identity.Name == Environment.UserName)
        {
            _logger.LogWarning("This authentication scheme is not usable on backend because user is on a SP domain", User.Identity.Name);
            TempData[Util.AlertDangerStr] = "Password change is not available for this user on the domain";
            return RedirectToPage("/AdminIndex");
        }

        return Page();
    }

    /// <summary>
    /// The cancel handler repeats the authentication and role gate but never touches the backend.
    /// </summary>
    public IActionResult OnPostCancel()
    {
        _logger.LogTrace("POST /password cancel requested");

        base.OnPost();

        // Cancelling does not depend on the values posted in the form
        ModelState.Clear();

        if (!ModelState.IsValid)
        {
            _logger.LogWarning("Model values are invalid");
            TempData[Util.AlertDangerStr] = "Model values are invalid";
            return Page();
        }

        // Even cancelling requires an authenticated administrator, matching the GET checks.
        if (User.Identity is not { IsAuthenticated: true })
        {
            _logger.LogWarning("Unhauthenticated user is trying to cancel password change");
            return RedirectToPage("/AdminIndex");
        }

        if (!User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)))
        {
            _logger.LogWarning("User {Username} is trying to cancel password change but is not administrator", User.Identity.Name);
            return Forbid();
        }

        _logger.LogTrace("Password change cancellation requested by {Username}", User.Identity.Name);

        _logger.LogTrace("Password change was cancelled");
        // Cancellation is reported through the danger alert key, so it appears as a warning on the
        // index page.
        TempData[Util.AlertDangerStr] = "Password change was cancelled";
        return RedirectToPage("/AdminIndex");
    }

    public async Task<IActionResult> OnPostNewButton()
    {
        _logger.LogTrace("POST /passeword change is to be executed");

        base.OnPost();

        // This covers the Required, MinLength, RegularExpression and Compare rules declared on the
        // three properties.
        if (!ModelState.IsValid)
        {
            _logger.LogWarning("Model values are invalid");
            TempData[Util.AlertDangerStr] = "Model values are invalid";
            return Page();
        }

        if (User.Identity is not { IsAuthenticated: true })
        {
            _logger.LogWarning("Unhauthenticated user is trying to access password change");
            return RedirectToPage("/AdminIndex");
        }

        if (!User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)))
        {
            _logger.LogWarning("User {Username} is trying to access password change but is not administrator", User.Identity.Name);
            return Forbid();
        }

        _logger.LogTrace("Authentication passed on password for {Username}", User.Identity.Name);

        // We try to authenticate the user
        HttpContext.Request.Headers.Append("Sp.Proxy.GatewayApiKey.v1",_backend.Application.Environment.IsDevelopment() ? CipherHelper.DecryptString(DashboardKeys.DashboardApiKeyDevelopmentEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)) : CipherHelper.DecryptString(DashboardKeys.DashboardApiKeyProductionEncrypted, Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64)));
        // Runs the named dashboard scheme against the current request. A null result or a result
        // without a principal falls through to the final failure branch.
        AuthenticateResult? result = await HttpContext.AuthenticateAsync(DashboardKeys.DashboardApiKeyAuthenticationSchema);

        // Check for authentication success
        if (result is { Principal: not null })
        {
            // Cloned before HttpContext.User is replaced, so the update below uses the original
            // signed-in user's name and not the API-key principal's.
            var userClaims = HttpContext.User.Clone();

            // Apply login
            HttpContext.User = result.Principal;

            // Now we check password
            var changePasswordResult = await _backendUserService.UpdatePassword(userClaims.Identity!.Name!, this.OldPassword, this.NewPassword1);
            // The login cookie is only deleted once the update has succeeded.
            if (changePasswordResult.IsFailure)
            {
                // From here on, User reads the replaced principal, so the logged name comes from
                // the API-key identity. The page is shown again and the login cookie is kept.
                _logger.LogWarning("User {Username} change password failed {FailureReason}", User.Identity!.Name, changePasswordResult.Error!.Message);
                TempData[Util.AlertDangerStr] = $"Your change password failed because {changePasswordResult.Error!.Message}";
                return Page();
            }

            // Else, if successful
            // Delete currently existing session ?
            HttpContext.Response.Cookies.Delete(Util.LoginCookieName);

            // Reached only after the update succeeded and the login cookie was deleted. The
            // success alert then shows on the index page.
            _logger.LogInformation("User {Username} change password succeeded", User.Identity!.Name);
            TempData["AlertSuccess"] = "Your changed password succeeded";

            // Redirect to requested page
            return RedirectToPage("/AdminIndex");
        }

        // Here User is still the original signed-in user, because the principal is swapped only on
        // success.
        _logger.LogWarning("User {Username} change password failed because authentication error", User.Identity.Name);
        TempData[Util.AlertDangerStr] = $"Your change password failed because credentials could not be validated";
        return Page();
    }
}
