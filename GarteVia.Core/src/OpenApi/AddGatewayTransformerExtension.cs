/*
 * Registers an OpenAPI document transformer that re-targets the document at the gateway host. It
 * acts when the request came through a gateway to a backend that has a parent, or when the entry
 * assembly is the development one. The transformer gets its backend and gateway context from the
 * service container when a document is generated. It replaces the server list with a single
 * machine-local URL and rebuilds every path under the backend's lower-cased short name. Any other
 * document passes through unchanged.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.OpenApi;
using Microsoft.OpenApi.Models;
using GarteVia.Core.Context;
using ObvaTec.Enums;

namespace GarteVia.Core.OpenApi;

public static class AddGatewayTransformerExtension
{
    public static OpenApiOptions AddGatewayTransformer(this OpenApiOptions options, IBackend backend)
    {
        // Registered by type, so the transformer's constructor arguments are resolved from the
        // service container when the document is built.
        options.AddDocumentTransformer<GatewayDocumentTransformer>();
        return options;
    }

    private class GatewayDocumentTransformer(IBackend backend, IGatewayContext gatewayContext) : IOpenApiDocumentTransformer
    {
        private readonly IBackend _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        private readonly IGatewayContext _gatewayContext = gatewayContext ?? throw new ArgumentNullException(nameof(gatewayContext));

        public Task TransformAsync(OpenApiDocument document, OpenApiDocumentTransformerContext context, CancellationToken token)
        {
            // Both flags must hold: the current request is marked as a gateway request, and the
            // parent backend's args mark it as a gateway. A missing parent makes this false.
            var isGatewayRequest = _gatewayContext?.IsGatewayRequest == true && _backend.Parent?.Args.IsGateway == true;

            var isDevelopment = Assembly.GetEntryAssembly()?.GetName().Name == nameof(BackendApplication.Development);

            // A null document, or a case that is neither gateway nor development, returns without
            // touching anything.
            if (document == null || !((isGatewayRequest && _backend.Parent != null) || isDevelopment))
            {
                return Task.CompletedTask;
            }

            var port = _backend.Parent?.Args.PortNumber ?? (ushort)7100;
            var type = _backend.Parent?.Args.Protocol ?? "http";

            document.Servers.Clear();
            document.Servers.Add(
                new OpenApiServer {
                    Description = "Api endpoints under gateway",
                    Url = $"{type}://{Environment.MachineName}:{port}"
                }
            );

            var newPaths = new OpenApiPaths();

            var gatewayName = _backend.ShortName.ToLower() ?? string.Empty;
            var prefix = "/" + gatewayName;

            foreach (var path in document.Paths)
            {
                // With ShortName "Orders", both "/api/orders/v1/items" and "/api/items" become
                // "/orders/items". Keys not starting with "/api" are left as they are.
                string newKey = Regex.Replace(path.Key, @"^/api(/[^/]+/v1)?", prefix);
                // Two keys that rewrite to the same path keep the first one.
                newPaths.TryAdd(newKey, path.Value);
            }

            // Swapping in the new map means each operation is published only under its rewritten
            // key.
            document.Paths = newPaths;

            return Task.CompletedTask;
        }
    }
}
