/*
 * Strips the OpenAPI document down to an explanatory message unless the caller is an authenticated
 * admin whose session has not expired. In the development entry assembly the document is left
 * alone. Otherwise the current HttpContext is authenticated with the extension's scheme and the
 * result is checked. On any failed check the paths and servers are cleared and the info
 * description is replaced.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Models;
using ObvaTec.Enums;
using ObvaTec.Extensions;

namespace GarteVia.Core.OpenApi;

public static class CheckUserAccessTransformer
{
    public static OpenApiOptions CheckUserAccess(this OpenApiOptions options)
    {
        options.AddDocumentTransformer<CheckUserAccessDocumentTransformer>();
        return options;
    }

    private class CheckUserAccessDocumentTransformer(IHttpContextAccessor httpContext) : IOpenApiDocumentTransformer
    {
        /// <summary>
        /// Supplies the HttpContext of the request that is generating the document.
        /// </summary>
        private readonly IHttpContextAccessor _httpContext = httpContext;

        public Task TransformAsync(OpenApiDocument document, OpenApiDocumentTransformerContext context,
            CancellationToken cancellationToken)
        {
            string versionInfo = Assembly.GetEntryAssembly()?.GetName().Name;

            if (versionInfo == nameof(BackendApplication.Development))
            {
                return Task.CompletedTask;
            }

            // The authentication task is waited on in place, so the transformer can still return
            // an already completed task.
            var authResult = _httpContext.HttpContext.AuthenticateAsync(AuthenticationExtension.AuthentificationScheme).Result;
            // Access is kept only when all checks pass: the authentication succeeded, ExpiresUtc
            // is set and later than now, and the principal is in the role named by UserRole.Admin.
            // A missing ExpiresUtc fails the pattern match.
            if ( authResult != null
                 && authResult.Succeeded
                 && authResult.Properties.ExpiresUtc is { } lastActivity
                 && lastActivity > DateTimeOffset.UtcNow
                 && authResult.Principal != null 
                 && authResult.Principal.IsInRole(UserRole.Admin.ToString())
               )
            {
                return Task.CompletedTask;
            }
            // Only paths, servers and the description change. Other document parts such as
            // components are left as they were.
            document.Paths.Clear();
            document.Servers.Clear();
            document.Info.Description = "Hello, developer! This OpenAPI is only available to users with investigator rights. Please log in to the dev-account and select the backend 'OpenApiGateway' to view this page!";

            return Task.CompletedTask;         
        }
    }
}
