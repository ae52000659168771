/*
 * Authenticates requests by an X-API-KEY header matched against the configured application list,
 * and builds a claims principal carrying the matching application's name. HandleAuthenticateAsync
 * first lets requests under a fixed path prefix through without a key. It then checks that the
 * header exists, that its first value is non-empty, and that the key appears in
 * Options.Applications, and only then builds the ticket. Each failure stores its reason in a
 * shared field and sets the response status. HandleChallengeAsync reads both later and adds an
 * X-401-REASON header only for 401 failures.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Options;
using GarteVia.Core.Settings;
using GarteVia.Core.Users;
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
namespace GarteVia.Core.Authentication;

public class ApiKeyAuthenticationHandler : AuthenticationHandler<ApiKeyAuthenticationOptions>
{
    /// <summary>
    /// Last failure reason for this request, written by HandleAuthenticateAsync and read by
    /// HandleChallengeAsync.
    /// </summary>
    string authenticationFailedMessage = string.Empty;
    public ApiKeyAuthenticationHandler(
        IOptionsMonitor<ApiKeyAuthenticationOptions> options,
        ILoggerFactory logger,
        UrlEncoder encoder)
        : base(options, logger, encoder)
    {
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        // Every branch of the try/catch below assigns this before it is returned.
        Task<AuthenticateResult> task = null!;

        // Matching ignores case. These requests succeed with a new User's identity and an empty
        // Scheme claim, and no key is checked.
        if (!string.IsNullOrEmpty(Request.Path) && Request.Path.HasValue && Request.Path.StartsWithSegments(new PathString("/" + "<anonymous-path-marker>".TrimStart('/')), StringComparison.OrdinalIgnoreCase))
        {
            var admin = new User();
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity(new List<Claim>
                {
                    new Claim(ClaimTypes.NameIdentifier, admin.Guid.ToString()),
                    new Claim(ClaimTypes.Name, admin.Name),
                    new Claim(CustomClaims.Scheme, string.Empty)
                }, Scheme.Name)), Scheme.Name)));
        }
        // Setting 401 here is what lets HandleChallengeAsync attach the reason header.
        if (!Request.Headers.TryGetValue("X-API-KEY", out var providedApiKey))
        {
            authenticationFailedMessage = "Missing X-API-KEY header";
            Response.StatusCode = StatusCodes.Status401Unauthorized;
            return Task.FromResult(AuthenticateResult.Fail(authenticationFailedMessage));
        }
        // Only the first value counts: with two X-API-KEY headers, only the first is checked.
        var apiKey = providedApiKey.FirstOrDefault();
        if (string.IsNullOrEmpty(apiKey))
        {
            authenticationFailedMessage = "API Key can not be empty";
            Response.StatusCode = StatusCodes.Status401Unauthorized;
            return Task.FromResult(AuthenticateResult.Fail(authenticationFailedMessage));
        }
        // The comparison is exact and case-sensitive, so "abc" does not match a configured "ABC".
        if (!ValidateApiKey(apiKey.ToString()))
        {
            authenticationFailedMessage = "Invalid API Key";
            Response.StatusCode = StatusCodes.Status401Unauthorized;
            return Task.FromResult(AuthenticateResult.Fail(authenticationFailedMessage));
        }
        try
        {
            var appName = GetApplicationNameByApiKey(apiKey.ToString());
            if (appName is null)
            {
                authenticationFailedMessage = "Invalid 'Application' API Key! The File Converter Module will not work.";
                Response.StatusCode = StatusCodes.Status401Unauthorized;
                task = Task.FromResult(AuthenticateResult.Fail(authenticationFailedMessage));
            }
            else
            {
                var App = new User
                {
                    AuthenticationKey = apiKey
                };
                task = Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(new ClaimsIdentity(new List<Claim>
                {
                    new Claim(ClaimTypes.NameIdentifier, App.Guid.ToString()),
                    new Claim(ClaimTypes.Name, App.Name),
                    new Claim(CustomClaims.Scheme, "AuthenticationByAppApiKey"),
                    new Claim(CustomClaims.Application, appName)
                }, Scheme.Name)), Scheme.Name)));
            }
        }
        catch (Exception ex)
        {
            // The status is 500, not 401, so HandleChallengeAsync adds no reason header for this
            // failure.
            authenticationFailedMessage = "An error occurred while authenticating the user. Error message: " + ex.Message;
            Response.StatusCode = StatusCodes.Status500InternalServerError;
            task = Task.FromResult(AuthenticateResult.Fail(authenticationFailedMessage));
        }
        return task;
    }

    private bool ValidateApiKey(string providedApiKey)
    {
        return !string.IsNullOrEmpty(providedApiKey) && Options.Applications.Any(app => app.ApiKey == providedApiKey);
    }

    private string GetApplicationNameByApiKey(string providedApiKey)
    {
        // Returns an empty string for an empty key or no match. Otherwise it returns the first
        // matching entry's name, so duplicate keys resolve to the earliest application in the
        // list.
        if (string.IsNullOrEmpty(providedApiKey) || !Options.Applications.Any(app => app.ApiKey == providedApiKey))
        {
            return string.Empty;
        }
        return Options.Applications
            .Where(app => app.ApiKey == providedApiKey)
            .Select(app => app.Name)
            .FirstOrDefault()!;
    }

    protected override async Task HandleChallengeAsync(AuthenticationProperties properties)
    {
        // The status set during authentication decides whether the reason header is written.
        if (Response.StatusCode == StatusCodes.Status401Unauthorized)
        {
            if (!string.IsNullOrWhiteSpace(authenticationFailedMessage))
            {
                Response.Headers["X-401-REASON"] = $"{{\"reason\":\"{authenticationFailedMessage}\"}}";
            }
        }
        await base.HandleChallengeAsync(properties);
    }
}
