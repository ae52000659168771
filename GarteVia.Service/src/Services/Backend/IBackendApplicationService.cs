/*
 * Declares asynchronous start and stop operations for a BackendApplication, each returning a
 * boolean Result and accepting optional cancellation.
 */
using GarteVia.Core.Messaging;
using ObvaTec.Enums;

namespace GarteVia.Service.Services.Backend;

public interface IBackendApplicationService
{
    Task<Result<bool>> StartBackendApplication(BackendApplication application, CancellationToken cancellationToken = default);
    Task<Result<bool>> StopBackendApplication(BackendApplication application, CancellationToken cancellationToken = default);
} 
