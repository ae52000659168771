using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace GarteVia.Core;

/// <summary>
/// Registers a library's MediatR handlers on the backend's services.
/// </summary>
public static class BackendMediatRExtensions
{
    /// <summary>
    /// Adds MediatR with the library's configuration to the backend's builder; the builder must exist (the backend is
    /// registering its services).
    /// </summary>
    public static void AddMediatRHandler(this IBackend backend, Action<MediatRServiceConfiguration> configuration)
    {
        ArgumentNullException.ThrowIfNull(backend);
        var services = backend.Builder?.Services
                       ?? throw new InvalidOperationException("The backend has no builder yet: register its services while it runs.");
        services.AddMediatR(configuration);
    }
}
