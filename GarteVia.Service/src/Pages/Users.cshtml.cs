/*
 * Page model for an administrator-only user dashboard whose three POST handlers run the same gate
 * sequence in the same order. Each one first runs the base GET logic, then redirects
 * unauthenticated requests to the index page and answers non-administrators with Forbid. It
 * re-renders the page when form binding of Users fails validation, and otherwise redirects back to
 * the Users page.
 */
namespace GarteVia.Service.Pages;

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using System.Security.Principal;

using Lib.Enums;

using Core;
using Core.Attributes;
using Core.Settings;

using Models;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

/// <summary>
/// User Dashboard Frontend Model
/// </summary>
public class UsersModel : Models.BaseModel
{
    /* Binding Parameters
     */
    #region Binding Parameters

    private readonly ILogger<UsersModel> logger;
    private readonly ParametersSettings settings;

    /// <summary>
    /// Send to Frontend and receive from there, holds User Dashboard Configuration
    /// </summary>
    [BindProperty]
    public required List<DashboardUser> Users { get; set; } = [];

    #endregion

    /* Constructor
     */
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="logger">Injected</param>
    /// <param name="settings">Injected</param>
    /// 
    /// <exception cref="ArgumentNullException">On Null param</exception>
    public UsersModel(ILogger<UsersModel> logger, ParametersSettings settings)
    {
        // Both injected dependencies are required; passing null throws at construction, so the
        // handlers never see a missing logger.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
    }
    #endregion

    /* Command Methods
     */
    #region Command Methods

    /// <summary>
    /// Handles Create User Request
    /// </summary>
    /// 
    /// <returns></returns>
    public IActionResult OnPostCreate()
    {
        logger.LogTrace("Create");

        // The base model's GET logic runs before any check; its action result is discarded, so
        // only its side effects matter and this handler chooses its own result.
        _ = base.OnGet();

        // A missing identity counts as unauthenticated, and such requests are redirected to the
        // index page rather than given a 403.
        if (User.Identity is null || User.Identity.IsAuthenticated != true)
        {
            logger.LogWarning("User is Unauthenticated");
            return RedirectToPage(Frontend.Pages.Index);
        }

        // The role is matched by the enum member's name as a string, so the role claim must carry
        // exactly the name of UserRole.Administrator; authenticated users without it get a 403
        // through Forbid.
        if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)) != true)
        {
            logger.LogWarning("User {Name} is not authorized", User.Identity.Name);
            return Forbid();
        }

        // Validation comes after both identity checks, so an unauthorized request gets a redirect
        // or Forbid even when its form data is invalid. An invalid post by an administrator
        // re-renders the page with the bound Users list.
        if (ModelState.IsValid != true)
        {
            logger.LogWarning("Model State is not valid");
            return Page();
        }

        logger.LogTrace("Create User => OK");

        // Redirecting after a successful post means refreshing the browser does not resubmit the
        // form.
        return RedirectToPage(Frontend.Pages.Users);
    }

    /// <summary>
    /// Handles Edit User Request
    /// </summary>
    /// <param name="username">Username from Form</param>
    /// 
    /// <returns></returns>
    public IActionResult OnPostEdit(string? username)
    {
        logger.LogTrace("Edit");

        _ = base.OnGet();

        if (User.Identity is null || User.Identity.IsAuthenticated != true)
        {
            logger.LogWarning("User is Unauthenticated");
            return RedirectToPage(Frontend.Pages.Index);
        }

        if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)) != true)
        {
            logger.LogWarning("User {Name} is not authorized", User.Identity.Name);
            return Forbid();
        }

        if (ModelState.IsValid != true)
        {
            logger.LogWarning("Model State is not valid");
            return Page();
        }
        logger.LogTrace("Edit User {Username}", username);

        // Unlike create and delete, the username travels as a route value to the Users page, so it
        // reaches that page as part of the generated URL.
        return RedirectToPage(Frontend.Pages.Users, new { username });
    }

    /// <summary>
    /// Handles Delete User Request
    /// </summary>
    /// <param name="username">Username from Form</param>
    /// 
    /// <returns></returns>
    public IActionResult OnPostDelete(string? username)
    {
        logger.LogTrace("Edit");

        // Same gate order as the create handler: base GET logic, authentication, administrator
        // role, then model state.
        _ = base.OnGet();

        if (User.Identity is null || User.Identity.IsAuthenticated != true)
        {
            logger.LogWarning("User is Unauthenticated");
            return RedirectToPage(Frontend.Pages.Index);
        }

        if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.Administrator)) != true)
        {
            logger.LogWarning("User {Name} is not authorized", User.Identity.Name);
            return Forbid();
        }

        if (ModelState.IsValid != true)
        {
            logger.LogWarning("Model State is not valid");
            return Page();
        }
        logger.LogTrace("Delete User {Username}", username);

        return RedirectToPage(Frontend.Pages.Users);
    }
    #endregion
}
