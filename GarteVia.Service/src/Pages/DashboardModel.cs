/*
 * Razor page model for a maintenance dashboard. It exposes the backend list, gateway and service
 * held as static members of Program, and guards its GET handler with an authentication check and
 * then a role check. OnGet runs the base handler first. It redirects anonymous users to login and
 * forbids users without the Maintenance role. When the query string carries an "alerts" key, it
 * clears the TempData message and sets the info text from the base model's dictionary.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Service.Pages.Models;
using GarteVia.Service.Services.Backend;
using ObvaTec.Enums;

namespace GarteVia.Service.Pages;

public class DashboardModel : BaseModel
{

    private readonly ILogger<DashboardModel> _logger;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public List<IBackendBase> Backends
    {
        // Each access reads Program's static list, so the page sees whatever backends Program
        // holds at render time.
        get => Program.ManagedBackends;
    }
    public IBackendBase? Gateway
    {
        get => Program.Gateway;
    }
    public IBackendBase? Service
    {
        get => Program.Service;
    }

    public DashboardModel(
        ILogger<DashboardModel> logger,
        IHttpContextAccessor httpContext) : base()
    {
        _logger = logger ?? throw new ArgumentNullException($"{nameof(logger)}: Error !");
        _httpContextAccessor = httpContext ?? throw new ArgumentNullException($"{nameof(httpContext)}: Error !");
    }

    public override IActionResult OnGet()
    {
        _logger.LogTrace("DashboardModel::OnGet");
        // The base handler runs before the checks, so its side effects happen even for requests
        // rejected below.
        var result = base.OnGet();
        // 1. Authentifcation
        if (User.Identity is null || !User.Identity.IsAuthenticated)
        {
            _logger.LogWarning($"User is not authenticated ! Estamissions: Forbid !");
            // Anonymous users are sent to the login page, while signed-in users lacking the role
            // get a Forbid result further down.
            return RedirectToPage("/Account/Login");
        }

        // 2. Authorisation
        if (!User.IsInRole(nameof(UserRole.Maintenance)))
        {
            _logger.LogWarning("User '{0}' is not authorided ! Estamissions: Forbid !", User.Identity.Name);
            return Forbid();
        }

        var query = HttpContext.Request.Query;
        if (query != null && query.Count > 0 && HttpContext.Request.Query.ContainsKey("alerts"))
        {
            TempData["Message"] = null;
            // The null-forgiving operator assumes the base model has populated _keyValuePairs
            // before this point.
            TempData["Info"] = _keyValuePairs!["dashboardPageText"];
            return Page();
        }
        return Page();
    }

}
