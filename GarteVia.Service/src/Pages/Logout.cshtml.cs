/*
 * Razor page handler that signs the current user out of cookie authentication and sends them to
 * the index page. After calling the base handler, it skips sign-out for anyone who is not
 * authenticated. Otherwise it signs out, stores a message in TempData for the next request and
 * redirects.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;
using GarteVia.Service.Pages.Models;
using ObvaTec.Enums;

namespace GarteVia.Service.Pages
{
    public class LogoutModel : BaseModel
    {
        private readonly ILogger<LogoutModel> logger;        

        public LogoutModel(ILogger<LogoutModel> logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public override IActionResult OnGet()
        {
            var baseResult = base.OnGet();

            // A visitor who is not signed in lands on the same page, but without a message.
            if (User == null || 
                User.Identity == null || 
                !User.Identity.IsAuthenticated)
            {
                logger.LogWarning("Logout::OnGet, User is not authenticated.");
                return RedirectToPage("/Index");
            } 

            // The sign-out completes before the redirect is built.
            HttpContext.SignOutAsync(AuthenticationBehavior.Cookie).GetAwaiter().GetResult();

            TempData["MessageDialog"] = $"Login successfully";            
            
            return RedirectToPage("/Index");
        }         
    }
}
