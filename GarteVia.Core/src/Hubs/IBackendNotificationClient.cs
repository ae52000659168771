/*
 * Client methods invoked when a backend's status or token changes; each receives the backend and
 * optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace GarteVia.Core.Hubs;

public interface IBackendNotificationClient
{
    Task NotifyBackendStatusUpdated(IBackendBase backend, CancellationToken cancellationToken = default);
    Task NotifyBackendTokenUpdated(IBackendBase backend, CancellationToken cancellationToken = default);
}
