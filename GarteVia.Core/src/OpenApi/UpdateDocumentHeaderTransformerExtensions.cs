/*
 * Replaces the OpenAPI document's info block with title, version and description read from the
 * bound BackendOptions at document build time.
 */
using Microsoft.AspNetCore.OpenApi;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi.Models;

namespace GarteVia.Core.OpenApi;

public static class UpdateDocumentHeaderTransformerExtensions
{
    public static OpenApiOptions UseOpenApiDocumentInfoJson(this OpenApiOptions options)
    {
        options.AddDocumentTransformer((document, context, _) =>
        {
            // Options are resolved from application services on every document build, so they
            // reflect the current configuration.
            var title = context.ApplicationServices.GetRequiredService<IOptions<BackendOptions>>().Value.DocTitle;
            var version = context.ApplicationServices.GetRequiredService<IOptions<BackendOptions>>().Value.ApiVersion;
            var description = context.ApplicationServices.GetRequiredService<IOptions<BackendOptions>>().Value
                .DocDescription;
            // Replaces the whole Info object, discarding any earlier values. A null title falls
            // back to a fixed name, and a null description becomes empty.
            document.Info = new OpenApiInfo()
            {
                Title = title ?? "grueneSosse Api",
                Version = version.ToString(),
                Description = description ?? string.Empty,
            };

            return Task.CompletedTask;
        });

        return options;
    }
}
