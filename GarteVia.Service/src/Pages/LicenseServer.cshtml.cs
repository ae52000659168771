/*
 * Razor page handler that lets an administrator view and change the license server address. OnGet
 * fills the bound LicenseServer field from the DbSource configuration key. OnPostUpdate writes the
 * posted value back to that key, to the license section of the injected settings object, and to
 * each backend in Program.Backends. OnPostCancel discards the form and returns to the index page.
 * All three handlers first call the base handler, then require an authenticated user in the
 * Administrator role before doing anything else.
 */
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Settings;
using GarteVia.Service.Pages.Models;
using ObvaTec.Enums;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Service.Pages
{
    public class LicenseServerModel : BaseModel
    {
        private readonly ILogger<LicenseServerModel> logger;
        private readonly IConfiguration configuration;
        private readonly ParametersSettings settings;

        /// <summary>
        /// Bound from the posted form. Required rejects null, empty and whitespace-only values,
        /// which makes ModelState invalid in OnPostUpdate so the page is shown again with nothing
        /// saved.
        /// </summary>
        [BindProperty]
        [Required(ErrorMessage = "License server is required")]
        public required string LicenseServer { get; set; } = string.Empty;

        public LicenseServerModel(
            ILogger<LicenseServerModel> logger, 
            IConfiguration configuration,
            ParametersSettings settings) 
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
            this.configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
            this.settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public override IActionResult OnGet()
        {
            logger.LogTrace("LicenseServerModel::OnGet");

            var baseResult = base.OnGet();

            // Authentication is checked before the role, so User.Identity.Name in the role warning
            // is only read for a signed-in user.
            if (User?.Identity == null || 
                !User.Identity.IsAuthenticated)
            {
                logger.LogWarning("LicenseServerModel::OnGet, User is not authenticated.");
                return RedirectToPage("/Error");
            }

            if (!User.IsInRole(nameof(UserRole.Administrator)))
            {   
                logger.LogWarning("LicenseServerModel::OnGet, User {s} dont have permission to access, session ended.", User.Identity.Name);
                return Forbid();
            }

            logger.LogTrace("LicenseServerModel::OnGet, Loading configuration for application server.");                

            // A missing DbSource key shows an empty field rather than null.
            string dbSource = configuration["DbSource"] ?? string.Empty;

            LicenseServer = dbSource;

            return Page();
        }

        public IActionResult OnPostUpdate()
        {
            logger.LogTrace("LicenseServerModel::OnPost");

            try
            {
                var baseResult = base.OnPost();

                if (User?.Identity == null ||
                    !User.Identity.IsAuthenticated)
                {
                    logger.LogWarning("LicenseServerModel::OnPostUpdate, User is not authenticated.");
                    return RedirectToPage("/Login");
                }

                if (!User.IsInRole(nameof(UserRole.Administrator)))
                {
                    logger.LogWarning("LicenseServerModel::OnPostUpdate, User {s} dont have permission to access, session ended.", User.Identity.Name);
                    return Forbid();
                }

                // Validation runs only after the role check, so a non-administrator is refused
                // even when the posted value is invalid. An empty LicenseServer, for example,
                // stops here before any setting changes.
                if (!ModelState.IsValid)
                {
                    logger.LogWarning("LicenseServerModel::OnPostUpdate, Model statement its not valid");
                    return Page();
                }

                logger.LogTrace("LicenseServerModel::OnPostUpdate, Changing configuration for application server.");

                // The null fallback means configuration, settings and backends all receive the
                // same non-null string.
                var dbSource = LicenseServer ?? string.Empty;

                // These stores are updated one after another, with no rollback. If Save or a
                // backend call throws, the catch redirects to the error page, but any values
                // already assigned here stay changed.
                configuration["DbSource"] = dbSource;
                settings.License.Server = dbSource;
                settings.Save();

                var backends = Program.Backends;

                // With a null or empty backend list, only the configuration and the settings are
                // updated.
                if (backends != null && backends.Count > 0)
                {
                    foreach (var backend in backends)
                    {
                        // Each backend gets its own configuration object, all carrying the same
                        // address.
                        backend.SetLicenseServerConfiguration(new Core.Configuration.LicenseServerConfiguration { LicenseServer = dbSource });
                    }
                }

                logger.LogInformation("LicenseServerModel::OnPostUpdate, Setting successfully updated.");

                TempData["MessageDialog"] = "Setting successfully updated.";

                // Returning the page instead of redirecting keeps the posted value in the field
                // and shows the message in this same response.
                return Page();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "LicenseServerModel::OnPostUpdate, Unexpected error");
                return RedirectToPage("/Error");
            }
        }

        public IActionResult OnPostCancel()
        {
            logger.LogTrace("LicenseServerModel::OnPostCancel");

            var baseResult = base.OnPost();

            if (User?.Identity == null ||
                !User.Identity.IsAuthenticated)
            {
                logger.LogWarning("LicenseServerModel::OnPostCancel, User is not authenticated.");
                return RedirectToPage("/Login");
            }

            if (!User.IsInRole(nameof(UserRole.Administrator)))
            {
                logger.LogWarning("LicenseServerModel::OnPostCancel, User {s} dont have permission to access, session ended.", User.Identity.Name);
                return Forbid();
            }

            // Cancelling does not depend on the values posted in the form
            ModelState.Clear();

            if (!ModelState.IsValid)
            {
                logger.LogWarning("LicenseServerModel::OnPostCancel, Model statement its not valid");
                return Page();
            }

            logger.LogTrace("LicenseServerModel::OnPostCancel, Changing configuration for application server canceled.");

            // TempData survives the redirect below, so the index page can show this message.
            TempData["MessageDialog"] = "Changing configuration for application server canceled.";

            logger.LogInformation("Changing configuration for application server canceled.");

            return RedirectToPage("/Index");
        }
    }
}
