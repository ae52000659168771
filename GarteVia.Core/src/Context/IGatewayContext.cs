/*
 * Exposes one read-only flag saying whether the current request is a gateway request.
 */
namespace GarteVia.Core.Context;

public interface IGatewayContext
{
    bool IsGatewayRequest { get; }
}
