using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;

namespace GarteVia.Core.Context;

/// <summary>
/// Implementation of <see cref="IGatewayContext"/> that detects whether an HTTP request originates from an internal gateway.
/// </summary>
public class GatewayContext : IGatewayContext
{
    /// <summary>
    /// HTTP header used to indicate that the request is coming from the gateway.
    /// </summary>
    public const string GatewayRequestHeaderName = "X-Gateway-Request";

    /// <inheritdoc />
    public bool IsGatewayRequest { get; set; }

    /// <summary>
    /// Initializes a new instance of <see cref="GatewayContext"/> and detects gateway origin from request headers.
    /// </summary>
    /// <param name="httpContextAccessor">Accessor for the current HTTP context.</param>
    public GatewayContext(IHttpContextAccessor httpContextAccessor)
    {
        if (httpContextAccessor.HttpContext?.Request.Headers is { } headers)
        {
            if (headers.TryGetValue(GatewayRequestHeaderName, out StringValues value) && bool.TryParse(value, out var result))
                IsGatewayRequest = result;
        }
    }
}
