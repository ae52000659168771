/*
 * Adds a JWT bearer security scheme to the generated OpenAPI document when the JwtBearer
 * authentication scheme is registered. The extension method registers a private document
 * transformer by type, so dependency injection supplies its authentication scheme provider. At
 * document build time the transformer checks for that scheme and registers an HTTP bearer entry in
 * the components. It then adds a requirement referencing that entry to each operation tagged
 * "Authenticate".
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Models;

namespace GarteVia.Core.OpenApi;

public static class SetBearerSecuritySchemeTransformer
{
    public static OpenApiOptions SetBearerSecurityScheme(this OpenApiOptions options)
    {
        // Returns the options so registration calls can be chained.
        options.AddDocumentTransformer<BearerSecuritySchemeTransformer>();
        return options;
    }

    private class BearerSecuritySchemeTransformer(IAuthenticationSchemeProvider authenticationSchemeProvider)
        : IOpenApiDocumentTransformer
    {
        public async Task TransformAsync(OpenApiDocument document, OpenApiDocumentTransformerContext context,
            CancellationToken cancellationToken)
        {
            // JwtBearerDefaults.AuthenticationScheme is "Bearer"; with no scheme of that name
            // registered, the document stays unchanged.
            if ((await authenticationSchemeProvider.GetAllSchemesAsync()).Any(authScheme =>
                    authScheme.Name == JwtBearerDefaults.AuthenticationScheme))
            {
                // With type Http and scheme "Bearer", OpenAPI describes an Authorization header
                // carrying a bearer token. BearerFormat is only a hint for tooling.
                var bearerAuthorizationScheme = new Dictionary<string, OpenApiSecurityScheme>
                {
                    [JwtBearerDefaults.AuthenticationScheme] = new()
                    {
                        Type = SecuritySchemeType.Http,
                        Scheme = JwtBearerDefaults.AuthenticationScheme,
                        In = ParameterLocation.Header,
                        BearerFormat = "Json Web Token",
                        Description = "Authenticate with a JWT token.",
                    },
                };

                // Components can be null. Add throws on a duplicate key. This key must match the
                // reference Id used in the requirement below.
                document.Components ??= new OpenApiComponents();
                document.Components.SecuritySchemes.Add(JwtBearerDefaults.AuthenticationScheme,
                    bearerAuthorizationScheme[JwtBearerDefaults.AuthenticationScheme]);

                foreach (var operation in document.Paths.Values.SelectMany(path => path.Operations))
                {
                    // Exact, case-sensitive tag comparison; untagged or differently tagged
                    // operations stay unsecured in the document.
                    if (operation.Value.Tags.Any(t => t.Name == "Authenticate"))
                    {
                        var securityRequirement = new OpenApiSecurityRequirement
                        {
                            [new OpenApiSecurityScheme
                            {
                                // References the component entry by Id. Bearer schemes have no
                                // scopes, so the value is an empty array.
                                Reference = new OpenApiReference
                                {
                                    Id = JwtBearerDefaults.AuthenticationScheme,
                                    Type = ReferenceType.SecurityScheme,
                                },
                            }] = Array.Empty<string>(),
                        };

                        // Appended alongside any requirements already on the operation.
                        operation.Value.Security.Add(securityRequirement);
                    }
                }
            }
        }
    }
}
