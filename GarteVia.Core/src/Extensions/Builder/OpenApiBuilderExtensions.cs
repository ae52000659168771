/*
 * Registers one OpenAPI document for each backend version, and gives every document the same chain
 * of adjustments: access checks, enum and collection fixes, bearer and API key schemes, and
 * gateway and service transformers. When an application is set, the document header is also
 * updated, and examples are added if they are enabled. No documents are registered when the
 * backend lists no versions. The options lambda runs when a document is configured, and it reads
 * backend and version at that point.
 */
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Http.Json;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi;
using NLog;
using GarteVia.Core.OpenApi;

namespace GarteVia.Core.Extensions.Builder;

public static class OpenApiBuilderExtensions
{
    public static TBuilder AddOpenApiServices<TBuilder>(this TBuilder builder, IBackend backend)
        where TBuilder : IHostApplicationBuilder
    {
        Logger logger = LogManager.GetCurrentClassLogger();

        logger.Trace("AddOpenApiServices");

        // A null or empty version list skips registration, and the builder comes back unchanged.
        if (backend.Versions is not null && backend.Versions.Count != 0)
        {
            foreach (BackendVersion version in backend.Versions)
            {
                // Enums in minimal API JSON are written and read as their names rather than as
                // numbers.
                builder.Services.Configure<JsonOptions>((options) =>
                {
                    options.SerializerOptions.Converters.Add(new JsonStringEnumConverter());
                });

                // The version's short string becomes the document name, so each version produces
                // its own document.
                builder.Services.AddOpenApi(version.AsShortString(),
                                            (options) =>
                                            {
                                                // Documents are produced in the OpenAPI 3.0 format.
                                                options.OpenApiVersion = Microsoft.OpenApi.OpenApiSpecVersion.OpenApi3_0;

                                                // Examples need both an application and the
                                                // AddOpenApiExamples flag.
                                                if (backend.Application is not null &&
                                                    backend.Args.AddOpenApiExamples is true)
                                                {
                                                    options.AddExamples(backend.Application);
                                                }

                                                if (backend.Application is not null)
                                                {
                                                    options.UpdateDocumentHeader(backend, version);
                                                }

                                                // Transformers run in the order they are registered
                                                // here, so the gateway and service transformers see
                                                // the document after the earlier steps have changed
                                                // it.
                                                options.CheckUserAccess();

                                                options.EnhanceEnums();
                                                options.FixSameTypeCollections();

                                                options.SetBearerSecurityScheme();
                                                options.SetApiKeySecurityScheme();

                                                options.AddGatewayTransformer(backend);
                                                options.AddServiceTransformer(backend);
                                            });
            }
        }

        return builder;
    }
}
