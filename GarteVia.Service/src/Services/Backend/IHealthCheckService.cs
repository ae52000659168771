/*
 * Declares one asynchronous health check that returns a BackendHealthReport wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Health;

namespace GarteVia.Service.Services.Backend;

public interface IHealthCheckService
{
    Task<Result<BackendHealthReport>> CheckHealth(CancellationToken cancellationToken = default);
}
