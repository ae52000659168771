/*
 * Admin-only Razor page handlers that show, add, edit and delete dashboard users and their role
 * memberships, all held in the shared ParametersSettings object and persisted with its Save
 * method. OnGet enters add mode when no user name is bound, and otherwise loads the named user and
 * ticks the role checkboxes from the role lists. OnPostUpdate validates the form, blocks primary
 * accounts, writes the user record, then brings each of the three roles in line with the checkbox
 * values. OnPostDelete removes the user and its role entries, and OnPostCancel returns to the
 * list. Every handler checks authentication and the Administrator role first.
 */
using GarteVia.Core;
using GarteVia.Core.Helpers;
using GarteVia.Core.Settings;
using GarteVia.Service.Pages.Models;
using ObvaTec;
using ObvaTec.Enums;
using Jalvavel.Single.Constants;
using Jalvavel.Single.Helpers;
using System.ComponentModel.DataAnnotations;
using static ObvaTec.Consts.Attributes;
using static ObvaTec.Consts.DevicePolicyAttributes;
using static ObvaTec.Consts.LogEvents;

namespace GarteVia.Service.Pages;

/// <summary>
/// The handlers share the bound properties, and Razor Pages creates a new instance for each
/// request, so values carry between requests only through binding.
/// </summary>
public class UserModel : BaseModel
{
    private readonly ILogger<UserModel> _logger;
    private readonly IBackend _backend;
    /// <summary>
    /// Shared settings object. The handlers change its Users and Roles lists in place, and those
    /// changes persist only once Save runs.
    /// </summary>
    private readonly ParametersSettings _parameters;

    /// <summary>
    /// Binds on GET as well, so the edit target comes from the request's query or route. An empty
    /// value puts OnGet into add mode.
    /// </summary>
    [BindProperty(SupportsGet = true)]
    [Required(ErrorMessage = "User Name is required")]
    public required string UserName { get; set; }

    [BindProperty]
    public string? FullName { get; set; }

    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "Password is required")]
    [MinLength(8, ErrorMessage = "Password must contain at least 8 characters")]
    [RegularExpression(Regexes.PasswordPattern, ErrorMessage = "Password must contain at least 8 characters, including at least 1 uppercase letter, at least 1 lowercase letter, at least one number and a special character.")]
    public string? EditPassword { get; set; }

    /// <summary>
    /// Compare ties this field to EditPassword, so it fails whenever the two differ, including when
    /// only one of them is blank.
    /// </summary>
    [BindProperty]
    [DataType(DataType.Password)]
    [Required(ErrorMessage = "Confirmation Password is required")]
    [Compare(nameof(EditPassword), ErrorMessage = "Password and Confirmation Password must match")]
    public string? ConfirmPassword { get; set; }

    /// <summary>
    /// The three flags mirror membership in the Administrator, Service and Scalar role lists. OnGet
    /// sets them, and OnPostUpdate brings the lists in line with them.
    /// </summary>
    [BindProperty]
    public bool AdministratorRole { get; set; }

    [BindProperty]
    public bool ServiceRole { get; set; }

    [BindProperty]
    public bool ScalarRole { get; set; }

    /// <summary>
    /// True in add mode. OnGet sets it when no user name was given, and OnPostUpdate reads the
    /// posted value to choose between the add rules and the edit rules.
    /// </summary>
    [BindProperty]
    public bool Create { get; set; }

    public UserModel(ILogger<UserModel> logger, IBackend backend, ParametersSettings settings)
        : base()
    {
        // A null dependency fails at construction rather than on the first request.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _parameters = settings ?? throw new ArgumentNullException(nameof(settings));
    }

    public override IActionResult OnGet()
    {
        _logger.LogTrace(FormShowEvent);

        IActionResult result = base.OnGet();

        // Unauthenticated callers are sent to login, and authenticated non-administrators get
        // Forbid.
        if (User.Identity is null
            || !User.Identity.IsAuthenticated)
        {
            _logger.LogWarning(UserUnAuthenticatedAttemptWarning);
            return RedirectToPage(Paths.LOGIN);
        }

        if (!User.IsInRole(nameof(UserRole.Administrator)))
        {
            _logger.LogWarning(UnauthorizedAccessAttemptByUserWarning, User.Identity.Name);
            return Forbid();
        }

        // Add mode: UserName is Required, so an empty value has already been marked invalid. That
        // error is cleared so the blank add form opens without a message.
        if (String.IsNullOrEmpty(UserName))
        {
            _logger.LogTrace(ServerSideValidationErrorOnPageAdditionTrace);
            Create = true;

            if (!ModelState.IsValid
                && ModelState[nameof(UserName)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid)
            {
                ModelState[nameof(UserName)].Errors.Clear();
            }

            return Page();
        }
        else
        {
            _logger.LogTrace(FormShowEvent, UserName);

            // The lookup ignores case, so a request for "admin2" finds a stored "Admin2".
            var userSettings = _parameters.Dashboard.Users.Find(u => u.UserName.Equals(UserName, StringComparison.OrdinalIgnoreCase));

            if (userSettings is null)
            {
                _logger.LogWarning(UsedNotFoundEvent, UserName);
                TempData[Alerts.DangerMessageTitle] = $"User '{UserName}' not found";
                return RedirectToPage(Paths.USERS);
            }

            // Replacing the bound name with the stored spelling makes both the form and the role
            // lookup below use the stored casing.
            UserName = userSettings.UserName;
            FullName = userSettings.FullName;

            // A user may appear in several role entries, and each matching entry turns on its own
            // checkbox. Roles other than these three are ignored.
            var roles = _parameters.Dashboard.Roles.FindAll(r => r.Users.Contains(userSettings.UserName));

            if (roles is not null && roles.Count > 0)
            {
                foreach(var role in roles)
                {
                    if (role.Role == UserRole.Administrator)
                    {
                        AdministratorRole = true;
                    }
                    else if (role.Role == UserRole.Service)
                    {
                        ServiceRole = true;
                    }
                    else if (role.Role == UserRole.Scalar)
                    {
                        ScalarRole = true;
                    }
                }
            }
        }

        return Page();
    }

    /// <summary>
    /// Checks run in this order: access, validation, primary-user block, duplicate check, password
    /// rules, then the writes. Every early return before the record lookup leaves settings
    /// unchanged.
    /// </summary>
    public IActionResult OnPostUpdate()
    {
        _logger.LogTrace(FormUpdateEvent);

        base.OnPost();

        if (User.Identity?.IsAuthenticated != true)
        {
            _logger.LogWarning(UserUnAuthenticatedAttemptWarning);
            return RedirectToPage(Paths.LOGIN);
        }

        if (!User.IsInRole(nameof(UserRole.Administrator)))
        {
            _logger.LogWarning(UnauthorizedAccessAttemptByUserWarning, User.Identity.Name);
            return Forbid();
        }

        _logger.LogTrace(FormUpdateEvent + $"Updating Dashboard User: '{UserName}'");

        // Only a UserName or EditPassword failure stops here. Other invalid fields, such as
        // ConfirmPassword, are handled by the mode-specific password rules below.
        if (!ModelState.IsValid)
        {
            if (ModelState[nameof(UserName)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid
                || ModelState[nameof(EditPassword)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid)
            {
                _logger.LogWarning(ServerSideValidationFailureAttemptWarning);
                return Page();
            }
        }

        // Built-in accounts, and on the SP domain the account running this process, can't be added
        // or edited here. The comparison is exact, so casing matters.
        if (UserName == Users.Administrator
            || UserName == Users.Backend
            || (UserName == System.Environment.UserName && _backend.IsOnSpDomain))
        {
            _logger.LogWarning(AttemptingToUpdatePrimaryUsersWarning, UserName);
            TempData[Alerts.DangerMessageTitle] = $"User '{UserName}' already exists, which is a primary User that cannot not be overriden";
            return Page();
        }

        // Adding must not reuse an existing name, compared without regard to case.
        if (Create)
        {
            var user = _parameters.Dashboard.Users.Find(u => u.UserName.Equals(UserName, StringComparison.OrdinalIgnoreCase));

            if (user is not null)
            {
                _logger.LogWarning(AttemptingToAddAnExistingItemWarning, UserName);
                TempData[Alerts.DangerMessageTitle] = $"User '{UserName}' already exists, so add operation cannot be presormed.";
                return Page();
            }
        }

        // On add, both password fields must be valid. On edit, they are checked only when one of
        // them was entered, so leaving both blank keeps the stored password.
        if (Create)
        {
            if (ModelState[nameof(EditPassword)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid
                || ModelState[nameof(ConfirmPassword)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid)
            {
                _logger.LogWarning(ServerSideValidationFailureAttemptWarning);
                return Page();
            }
        }
        else if (!String.IsNullOrEmpty(EditPassword) || !String.IsNullOrEmpty(ConfirmPassword))
        {
            if (ModelState[nameof(EditPassword)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid
                || ModelState[nameof(ConfirmPassword)].ValidationState == Microsoft.AspNetCore.Mvc.ModelBinding.ModelValidationState.Invalid)
            {
                _logger.LogWarning(ServerSideValidationOfPasswordsFailureAttemptWarning);
                return Page();
            }
        }
        else
        {
            // In case any laggard ModelState validation of password occurs we clear before continuing.

            ModelState[nameof(EditPassword)].Errors.Clear();
            ModelState[nameof(ConfirmPassword)].Errors.Clear();
        }

        // Edit mode needs an existing record. Add mode creates one and appends it to the list, so
        // the assignments below land in settings.
        var userSettings = _parameters.Dashboard.Users.Find(u => u.UserName.Equals(UserName, StringComparison.OrdinalIgnoreCase));

        if (userSettings is null)
        {
            if (!Create)
            {
                _logger.LogWarning(AttemptingToUpdateNonExistentItemWarning, UserName);
                TempData[Alerts.DangerMessageTitle] = $"User '{UserName}' already exists, so update operation cannot be presormed.";
                return RedirectToPage(Paths.ADD_USER);
            }

            userSettings = new DashboardUserParametersSettings();

            _parameters.Dashboard.Users.Add(userSettings);
        }

        // The name is overwritten with the posted spelling, so an edit can change its casing.
        userSettings.UserName = UserName;
        userSettings.FullName = FullName ?? String.Empty;

        // The password is hashed, then encrypted with a key from Keys before it is stored. It is
        // replaced only when a password was entered.
        if (!String.IsNullOrEmpty(EditPassword) || !String.IsNullOrEmpty(ConfirmPassword))
        {
            userSettings.Password = CipherHelper.EncryptString(PasswordHasher.Hash(EditPassword), Convert.ToBase64String(Keys.EncryptedBackendCredentialsKey64));
        }

        // This first save persists the user record before any role changes. If the role steps
        // throw, the user stays saved with its old role memberships.
        _parameters.Save();

        // All three roles follow the same pattern: a missing role entry is created already holding
        // this user, then the checkbox decides. For example, with no Administrator entry and
        // AdministratorRole false, the entry is created with the user, the else branch removes
        // them, and an empty Administrator entry is saved.
        var administratorRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Administrator);

        if (administratorRole is null)
        {
            administratorRole = new()
            {
                Role = UserRole.Administrator,
                Users = new()
                    {
                        UserName
                    }
            };

            _parameters.Dashboard.Roles.Add(administratorRole);
        }

        // Adds the user when ticked and absent, removes them when unticked and present, and
        // otherwise leaves the list alone, so a name is never added twice.
        if (!administratorRole.Users.Contains(UserName)
            && AdministratorRole)
        {
            administratorRole.Users.Add(UserName);
        }
        else if (administratorRole.Users.Contains(UserName)
            && !AdministratorRole)
        {
            administratorRole.Users.Remove(UserName);
        }

        // Same add-or-remove logic as the Administrator role, driven by ServiceRole.
        var serviceRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Service);

        if (serviceRole is null)
        {
            serviceRole = new()
            {
                Role = UserRole.Service,
                Users = new()
                    {
                        UserName
                    }
            };

            _parameters.Dashboard.Roles.Add(serviceRole);
        }

        if (!serviceRole.Users.Contains(UserName)
            && ServiceRole)
        {
            serviceRole.Users.Add(UserName);
        }
        else if (serviceRole.Users.Contains(UserName)
            && !ServiceRole)
        {
            serviceRole.Users.Remove(UserName);
        }

        // Same add-or-remove logic again, driven by ScalarRole.
        var scalarRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Scalar);

        if (scalarRole is null)
        {
            scalarRole = new()
            {
                Role = UserRole.Scalar,
                Users = new()
                    {
                        UserName
                    }
            };

            _parameters.Dashboard.Roles.Add(scalarRole);
        }

        if (!scalarRole.Users.Contains(UserName)
            && ScalarRole)
        {
            scalarRole.Users.Add(UserName);
        }
        else if (scalarRole.Users.Contains(UserName)
            && !ScalarRole)
        {
            scalarRole.Users.Remove(UserName);
        }

        // The second save persists the role changes.
        _parameters.Save();

        // An edit stays on the page to show the result, while an add redirects to the add page for
        // a fresh form.
        if (!Create)
        {
            _logger.LogInformation(RecordIsUpdatedEvent);
            TempData[Alerts.SuccessMessageTitle] = RecordIsUpdatedEvent;
            return Page();
        }
        else
        {
            _logger.LogInformation(RecordIsAddedEvent);
            TempData[Alerts.SuccessMessageTitle] = RecordIsAddedEvent;
            return RedirectToPage(Paths.ADD_USER);
        }
    }

    /// <summary>
    /// Removes the record and its memberships. Unlike update, it never creates role entries.
    /// </summary>
    public IActionResult OnPostDelete()
    {
        _logger.LogTrace(FormShowEvent);

        IActionResult result = base.OnGet();

        if (User.Identity is null
            || !User.Identity.IsAuthenticated)
        {
            _logger.LogWarning(UserUnAuthenticatedAttemptWarning);
            return RedirectToPage(Paths.LOGIN);
        }

        if (!User.IsInRole(nameof(UserRole.Administrator)))
        {
            _logger.LogWarning(UnauthorizedAccessAttemptByUserWarning, User.Identity.Name);
            return Forbid();
        }

        _logger.LogTrace($"{DeleteEvent}{UserName}");

        // A user can't delete the account they are signed in with. The check ignores case, so
        // someone signed in as "Bob" can't delete "bob".
        if (String.Equals(UserName, User.Identity.Name, StringComparison.OrdinalIgnoreCase))
        {
            _logger.LogWarning(AttemptingToDeleteOwnItemWarning, UserName);
            TempData[Alerts.DangerMessageTitle] = $"Cannot delete own User '{UserName}'";
            return RedirectToPage(Paths.USERS);
        }

        var userSettings = _parameters.Dashboard.Users.Find(u => u.UserName.Equals(UserName, StringComparison.OrdinalIgnoreCase));

        if (userSettings is null)
        {
            _logger.LogWarning(AttemptingToDeleteNonExistentItemWarning, UserName);
            TempData[Alerts.DangerMessageTitle] = $"User '{UserName}' was not found, therefore delete operation cannot be presormed";
            return RedirectToPage(Paths.USERS);
        }

        // Switches to the stored spelling, which the update handler also wrote into the role
        // lists, so the role removals below match.
        UserName = userSettings.UserName;
        _parameters.Dashboard.Users.Remove(userSettings);

        // Each role entry is optional here, and a missing one is skipped rather than created.
        var administratorRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Administrator);

        if (administratorRole is not null)
        {
            if (administratorRole.Users.Contains(UserName))
            {
                administratorRole.Users.Remove(UserName);
            }
        }

        var serviceRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Service);

        if (serviceRole is not null)
        {
            if (serviceRole.Users.Contains(UserName))
            {
                serviceRole.Users.Remove(UserName);
            }
        }

        var scalarRole = _parameters.Dashboard.Roles.Find(r => r.Role == UserRole.Scalar);

        if (scalarRole is not null)
        {
            if (scalarRole.Users.Contains(UserName))
            {
                scalarRole.Users.Remove(UserName);
            }
        }

        // A single save runs after the user and all its role memberships are removed.
        _parameters.Save();

        _logger.LogInformation(RecordIsDeletedEvent);
        TempData[Alerts.SuccessMessageTitle] = RecordIsDeletedEvent;

        return RedirectToPage(Paths.USERS);
    }

    /// <summary>
    /// Cancel changes nothing in settings. It only checks access, sets a success message and
    /// returns to the list.
    /// </summary>
    public IActionResult OnPostCancel()
    {
        _logger.LogTrace(FormCancelEvent);

        IActionResult result = base.OnPost();

        if (User.Identity is null
            || !User.Identity.IsAuthenticated)
        {
            _logger.LogWarning(UserUnAuthenticatedAttemptWarning);
            return RedirectToPage(Paths.LOGIN);
        }

        if (!User.IsInRole(nameof(UserRole.Administrator)))
        {
            _logger.LogWarning(UnauthorizedAccessAttemptByUserWarning, User.Identity.Name);
            return Forbid();
        }

        _logger.LogTrace(FormCancelEvent + $"Cancelled Updating Dashboard User: '{UserName}'");

        _logger.LogTrace(FormCancelEvent);
        TempData[Alerts.SuccessMessageTitle] = FormCancelEvent;

        // Passes UserName as a route value to the users page.
        return RedirectToPage(Paths.USERS, new { UserName });
    }
}
