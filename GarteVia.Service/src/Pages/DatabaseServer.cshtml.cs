/*
 * Serves an administrator-only page for viewing and editing the database connection settings. On
 * GET, the server and database names are read from configuration as stored, while the user name
 * and password are run through Vigenere.Decrypt before filling the bound properties. On the Update
 * post, the handler repeats the authentication and role checks and validates the four required
 * fields. It then runs the user name and password through Vigenere.Encrypt and writes all four
 * values to configuration, to ParametersSettings (then saved) and to each backend in
 * Program.Backends. On the Cancel post, the posted values are discarded and the user is redirected
 * to the index page.
 */
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using GarteVia.Service.Configuration.Authentication;
using GarteVia.Service.Gateway;
using GarteVia.Service.Pages.Models;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core;
using ObvaTec.Enums;
using ObvaTec.Settings;
using Jalvavel.Single.Settings;
using Logger = NLog.Logger;
using LogManager = NLog.LogManager;
using Jalvavel.Single.Cryptography;
using GarteVia.Core.Settings;
using GarteVia.Service.Utils;

namespace GarteVia.Service.Pages
{
        /// <summary>
        /// The four bound properties carry the form fields in both directions, and every handler
        /// checks authentication and the administrator role before reading or writing them.
        /// </summary>
        public class DatabaseServerModel : BaseModel
        {
                private readonly ILogger<DatabaseServerModel> logger;
                private readonly IConfiguration configuration;
                /// <summary>
                /// Persisted settings object; OnPostUpdate mirrors its configuration writes into it
                /// and then calls Save.
                /// </summary>
                private readonly ParametersSettings parametersSettings;

                /// <summary>
                /// The Required attributes make an empty field fail ModelState validation in
                /// OnPostUpdate; OnPostCancel clears ModelState so they do not block cancelling.
                /// </summary>
                [BindProperty]
                [Required(ErrorMessage = "Database server is required")]
                public required string DatabaseServer { get; set; } = string.Empty;

                [BindProperty]
                [Required(ErrorMessage = "Database name is required")]
                public required string DatabaseName { get; set; } = string.Empty;

                [BindProperty]
                [Required(ErrorMessage = "Database user name is required")]
                public required string DatabaseUser { get; set; } = string.Empty;

                /// <summary>
                /// On GET this holds the decrypted password; it is encrypted again only when an
                /// update is posted.
                /// </summary>
                [BindProperty]
                [Required(ErrorMessage = "Database password is required")]
                public required string DatabasePassword { get; set; } = string.Empty;


                /// <summary>
                /// Each dependency is checked on arrival, so a missing registration fails when the
                /// page model is built rather than partway through a request.
                /// </summary>
                public DatabaseServerModel(ILogger<DatabaseServerModel> logger,
                        IConfiguration configuration,
                        ParametersSettings settings)
                {
                        ArgumentNullException.ThrowIfNull(logger);
                        this.logger = logger;

                        ArgumentNullException.ThrowIfNull(configuration);
                        this.configuration = configuration;

                        ArgumentNullException.ThrowIfNull(settings);
                        this.parametersSettings = settings;
                }

                /// <summary>
                /// Unauthenticated callers are redirected to the index page, authenticated
                /// non-administrators get Forbid, and only administrators reach the settings load
                /// and Page().
                /// </summary>
                public override IActionResult OnGet()
                {
                        logger.LogTrace("Database server model initialization");

                        // Calls first the base handler
                        var result = base.OnGet();

                        if (User.Identity is null ||
                               User.Identity.IsAuthenticated == false)
                        {
                                logger.LogWarning("Not authorized user identity");
                                return RedirectToPage("./Index");
                        }

                        // The role is matched by the enum member's name, so the user's role claim
                        // must read exactly "administrator".
                        if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.administrator)!) == false)
                        {
                                logger.LogWarning("No authorized user \'{name}\' tries to view database server page", User.Identity.Name);
                                return Forbid();
                        }

                        logger.LogTrace("Loading settings:");
                        // A missing key gives an empty field instead of null.
                        DatabaseServer = configuration["database:serverName"] ?? string.Empty;
                        DatabaseName = configuration["database:databaseName"] ?? string.Empty;

                        // Decrypt runs only on a non-empty stored value; an absent or empty user
                        // name or password leaves the field empty.
                        DatabaseUser = string.IsNullOrEmpty(configuration["database:userName"]) ? string.Empty : Vigenere.Decrypt(configuration["database:userName"]!);
                        DatabasePassword = string.IsNullOrEmpty(configuration["database:password"]) ? string.Empty : Vigenere.Decrypt(configuration["database:password"]!);
                        return Page();
                }

                public IActionResult OnPostUpdate()
                {
                        logger.LogTrace("Updating");

                        // Calls first the base handler
                        var result = base.OnPost();

                        if (User.Identity is null ||
                               User.Identity.IsAuthenticated == false)
                        {
                                logger.LogWarning("Not authorized user identity");
                                return RedirectToPage("./Index");
                        }

                        if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.administrator)!) == false)
                        {
                                logger.LogWarning("No authorized user \'{name}\' tries to update database server", User.Identity.Name);
                                return Forbid();
                        }

                        // Validation is checked after the role checks, so only administrators ever
                        // see the validation messages.
                        if (ModelState.IsValid == false)
                        {
                                logger.LogWarning("Model state is not valid");
                                return Page();
                        }

                        logger.LogTrace("Collected arguments:");

                        var server = DatabaseServer ?? string.Empty;
                        var dbname = DatabaseName ?? string.Empty;
                        // The credentials are encrypted before they are stored, so configuration,
                        // the saved settings and the backends all get the same encrypted text that
                        // OnGet later decrypts.
                        string username = DatabaseUser is not null ?
                                Vigenere.Encrypt(DatabaseUser!) : string.Empty;
                        string password = DatabasePassword is not null ?
                                Vigenere.Encrypt(DatabasePassword!) : string.Empty;

                        // These assignments update the values that OnGet reads back when the page
                        // is next loaded.
                        configuration["database:serverName"] = server;
                        configuration["database:databaseName"] = dbname;
                        configuration["database:userName"] = username;
                        configuration["database:password"] = password;

                        parametersSettings.Database.ServerName = server;
                        parametersSettings.Database.DatabaseName = dbname;
                        parametersSettings.Database.UserName = username;
                        parametersSettings.Database.Password = password;
                        // Save runs after all four properties are assigned, so the saved settings
                        // always hold the complete new set.
                        parametersSettings.Save();

                        // Retrieves backend that will be notified of this change.
                        List<IBackend>? backs = Program.Backends;
                // If the list is null or empty, no backend is notified, but the settings above are
                // still saved.
                if (backs != null &&
                !(backs.Count <= 0))
                {
                    foreach (var back in backs)
                        {
                            // Each backend gets its own request object, which carries the
                            // encrypted user name and password rather than the plain text.
                            back.SetDatabaseServerConfiguration(new()
                            {
                                     DatabaseServer = server,
                                     DatabaseName = dbname,
                                     DatabaseUser = username,
                                     DatabasePassword = password
                            });
                        }
                }

                logger.LogInformation("Updated database server settings");

                // Turn on a message to be displayed
                TempData["StatusMessage"] = "Updated database server settings";

                // The same page is returned rather than a redirect, so the submitted values stay
                // in the form.
                return Page();
        }

        /// <summary>
        /// Only the identity and role decide the outcome here; the posted field values are never
        /// used.
        /// </summary>
        public IActionResult OnPostCancel()
        {
                logger.LogTrace("Canceling");

                // Calls first the base handler
                var result = base.OnPost();

                if (User.Identity is null ||
                       User.Identity.IsAuthenticated == false)
                {
                        logger.LogWarning("Not authorized user identity");
                        return RedirectToPage("./Index");
                }

                if (User.IsInRole(Enum.GetName(typeof(UserRole), UserRole.administrator)!) == false)
                {
                        logger.LogWarning("No authorized user \'{name}\' tries to view database server page", User.Identity.Name);
                        return Forbid();
                }

                // Cancelling does not depend on the values posted in the form
                ModelState.Clear();

                // Because ModelState was just cleared, no binding or validation error is left, so
                // control goes on to the redirect.
                if (ModelState.IsValid == false)
                {
                        logger.LogWarning("Model state is not valid");
                        return Page();
                }

                logger.LogTrace("Redirects");

                // Turn on a message to be displayed
                TempData["StatusMessage"] = "Canceled database server update";

                logger.LogInformation("Canceled database server update");

                // TempData keeps the status message for the next request, which is this redirect
                // to the index page.
                return RedirectToPage("./Index");
        }
}
}
