/*
 * Adds an API key security scheme to the generated OpenAPI document, but only when an
 * authentication scheme named AccessBackendAuthOptions.Scheme is registered. The extension method
 * registers a private document transformer by type, so the OpenAPI pipeline builds it with the
 * scheme provider injected through its primary constructor. On each document build the transformer
 * checks the registered schemes, adds one header-based scheme to the document components, and
 * attaches a requirement pointing at it to every operation tagged "Authentificate".
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Models;

namespace GarteVia.Core.OpenApi;

public static class SetApiKeySecuritySchemeTransformer
{
    public static OpenApiOptions SetApiKeySecurityScheme(this OpenApiOptions options)
    {
        // Registering by type lets dependency injection supply the constructor argument; returning
        // the same options allows chained calls.
        options.AddDocumentTransformer<ApiKeySecuritySchemeTransformer>();
        return options;
    }

    private class ApiKeySecuritySchemeTransformer(IAuthenticationSchemeProvider authenticationSchemeProvider)
        : IOpenApiDocumentTransformer
    {
        public async Task TransformAsync(OpenApiDocument document, OpenApiDocumentTransformerContext context,
            CancellationToken cancellationToken)
        {
            // Matching is by exact scheme name; with no match the document is left untouched.
            if ((await authenticationSchemeProvider.GetAllSchemesAsync()).Any(authScheme =>
                    authScheme.Name == AccessBackendAuthOptions.Scheme))
            {
                var apiKeyScheme = new Dictionary<string, OpenApiSecurityScheme>
                {
                    [AccessBackendAuthOptions.HeaderName] = new()
                    {
                        Type = SecuritySchemeType.ApiKey,
                        Scheme = AccessBackendAuthOptions.Scheme,
                        In = ParameterLocation.Header,
                        Name = AccessBackendAuthOptions.ApiKeyHeaderName,
                        Description = "Authentificate with configurated api key.",
                    },
                };

                // Components may be null on a new document. The key used here must equal the
                // reference Id below, or the requirement points at nothing; Add throws if that key
                // is already present.
                document.Components ??= new OpenApiComponents();
                document.Components.SecuritySchemes.Add(AccessBackendAuthOptions.HeaderName,
                    apiKeyScheme[AccessBackendAuthOptions.HeaderName]);

                // Add the API key scheme to security requirements
                foreach (var operation in document.Paths.Values.SelectMany(path => path.Operations))
                {
                    // Case-sensitive exact tag match; operations without this tag get no security
                    // requirement.
                    if (operation.Value.Tags.Any(t => t.Name == "Authentificate"))
                    {
                        var securityRequirement = new OpenApiSecurityRequirement
                        {
                            [new OpenApiSecurityScheme
                            {
                                // The requirement refers to the component entry by Id rather than
                                // embedding it. API key schemes carry no scopes, hence the empty
                                // array as the value.
                                Reference = new OpenApiReference
                                {
                                    Id = AccessBackendAuthOptions.HeaderName, Type = ReferenceType.SecurityScheme,
                                },
                            }] = Array.Empty<string>(),
                        };

                        // Adds to any requirements the operation already has rather than replacing
                        // them.
                        operation.Value.Security.Add(securityRequirement);
                    }
                }
            }
        }
    }
}
