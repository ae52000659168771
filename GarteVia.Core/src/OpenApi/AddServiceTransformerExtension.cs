/*
 * Registers an OpenAPI document transformer for the gateway backend itself. It acts when a gateway
 * request reaches the backend named after the Gateway enum member that has no parent, or when the
 * entry assembly is the development one. The server list is pointed at the port and protocol of
 * the first referenced backend flagged as a gateway. Paths are re-rooted under this backend's
 * lower-cased short name. Other documents are returned unchanged.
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

public static class AddServiceTransformerExtension
{
    public static OpenApiOptions AddServiceTransformer(this OpenApiOptions options, IBackend backend)
    {
        options.AddDocumentTransformer<ServiceDocumentTransformer>();
        return options;
    }

    private class ServiceDocumentTransformer(IBackend backend, IGatewayContext gatewayContext) : IOpenApiDocumentTransformer
    {
        private readonly IBackend _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        private readonly IGatewayContext _gatewayContext = gatewayContext ?? throw new ArgumentNullException(nameof(gatewayContext));

        public Task TransformAsync(OpenApiDocument document, OpenApiDocumentTransformerContext context, CancellationToken token)
        {
            // The short-name test ignores case, so "gateway" or "GATEWAY" both count as the
            // gateway backend.
            var isGatewayBackend = _gatewayContext?.IsGatewayRequest == true
                && _backend.ShortName.Equals(BackendApplication.Gateway.ToString(), StringComparison.OrdinalIgnoreCase);

            var isDevelopment = Assembly.GetEntryAssembly()?.GetName().Name == nameof(BackendApplication.Development);

            // Unlike the gateway-side transformer, this one requires the backend to have no
            // parent, unless in development.
            if (document == null || !((isGatewayBackend && _backend.Parent == null) || isDevelopment))
            {
                return Task.CompletedTask;
            }

            // List.Find returns the first reference whose args flag it as a gateway, or null. Both
            // lookups therefore pick the same backend, and with none found they fall back to 7100
            // and http.
            var gatewayPort = _backend.References.Find(b => b.Args.IsGateway)?.Args.PortNumber ?? (ushort)7100;
            var type = _backend.References.Find(b => b.Args.IsGateway)?.Args.Protocol ?? "http";

            document.Servers.Clear();
            document.Servers.Add(
                new OpenApiServer {
                    Description = "Api endpoints under gateway",
                    Url = $"{type}://{Environment.MachineName}:{gatewayPort}"
                }
            );

            var newPaths = new OpenApiPaths();

            var serviceName = _backend.ShortName.ToLower() ?? string.Empty;
            var prefix = "/" + serviceName;

            foreach (var path in document.Paths)
            {
                // Because the prefix is this backend's own short name, "/api/users/v1/list"
                // becomes "/gateway/list" when ShortName is "Gateway".
                string newKey = Regex.Replace(path.Key, @"^/api(/[^/]+/v1)?", prefix);
                // Paths that collapse to the same key keep the first one.
                newPaths.TryAdd(newKey, path.Value);
            }

            // Operations are published only under their rewritten keys from here on.
            document.Paths = newPaths;

            return Task.CompletedTask;
        }
    }
}
