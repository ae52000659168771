/*
 * Starts and stops backend applications held in the shared `_backend.References` list. Each entry
 * is found by comparing its `ShortName`, ignoring case, with the name of the requested enum value.
 * Starting swaps a stopped entry for a fresh instance from the factory at the same list position,
 * gives it a parent, runs it and then broadcasts its status to every connected SignalR client.
 * Stopping calls `Stop` on a running entry and broadcasts the same way. Both operations return
 * `Result<bool>`, and the static helpers below turn known conditions and any caught exception into
 * `Error` values.
 */
using Microsoft.AspNetCore.SignalR;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;
using ObvaTec.Errors;

namespace GarteVia.Service.Services.Backend;

public class BackendApplicationService : IBackendApplicationService
{
    private readonly ILogger<BackendApplicationService> _logger;
    private readonly IBackend _backend;
    private readonly IBackendBase _backendBase;
    private readonly BackendFactory _backendFactory;
    /// <summary>
    /// Strongly typed hub context, so `Clients.All` exposes `NotifyBackendStatusUpdated` directly
    /// and reaches every connected client.
    /// </summary>
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;

    public BackendApplicationService(
        ILogger<BackendApplicationService> logger,
        IBackend backend,
        IBackendBase backendBase,
        BackendFactory backendFactory,
        IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub
    )
    {
        // Every dependency is null-checked here, so a missing registration fails when the service
        // is constructed rather than at the first request.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _backendBase = backendBase ?? throw new ArgumentNullException(nameof(backendBase));
        _backendFactory = backendFactory ?? throw new ArgumentNullException(nameof(backendFactory));
        _backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }


    /// <summary>
    /// Returns success only when the application was launched or the reference list is empty.
    /// Lookup, status, factory and run problems become failures, and no exception escapes.
    /// </summary>
    public async Task<Result<bool>> StartBackendApplication(
        BackendApplication application,
        CancellationToken cancellationToken
    )
    {
        try
        {
            _logger.LogTrace($"Launching application: {application}...");

            // With no references at all, start reports success without launching anything, while
            // stop treats the same case as a `NoApplication` failure.
            if (_backend.References.Count <= 0)
            {
                return Result.Success(true);
            }

            // `Find` yields the first match. For example, `BackendApplication.Gateway` turns into
            // "Gateway" and matches a `ShortName` of "gateway".
            var backendTmp = _backend.References.Find(b =>
                b.ShortName.Equals(application.ToString(), StringComparison.OrdinalIgnoreCase)
            );
            if (backendTmp == null)
            {
                _logger.LogWarning($"Application: {application} could not be found.");
                return Result.Failure<bool>(NotFound(application));
            }

            // Any status other than `Stopped` is reported as `AlreadyRunning`, so the check that
            // follows always holds once this guard is passed.
            if (backendTmp.Status != BackendStatus.Stopped)
            {
                _logger.LogWarning($"Application: {application} is already running.");
                return Result.Failure<bool>(AlreadyRunning(application));
            }

            if (backendTmp.Status == BackendStatus.Stopped)
            {
                _logger.LogInformation($"Starting application: {application}...");

                var backendResult = await _backendFactory.StartBackendFromApplication(
                    application
                );
                // A factory failure maps to `UnknownError`, while a successful result with a null
                // value maps to `NotFound`.
                if (backendResult.IsFailure)
                {
                    _logger.LogWarning($"Application: {application} could not be created.");
                    return Result.Failure<bool>(UnknownError(application));
                }
                if (backendResult.Value is null)
                {
                    _logger.LogWarning($"Application: {application} is not a valid application.");
                    return Result.Failure<bool>(NotFound(application));
                }

                var backend = backendResult.Value;
                
                // The index is read before `Remove` so the new instance keeps the old slot. For
                // example, an entry at index 2 is removed and its replacement is inserted back at
                // 2, so later lookups find the new instance in the same place.
                var index = _backend.References.IndexOf(backendTmp);
                _backend.References.Remove(backendTmp);
                _backend.References.Insert(index, backend);

                // A non-gateway application is parented to the first reference whose
                // `Args.IsGateway` is true, or to `_backend` if there is none. The gateway itself
                // is always parented to `_backend`.
                if (application != BackendApplication.Gateway)
                {
                    var gateway = _backend.References.Where(b => b.Args.IsGateway).FirstOrDefault();
                    if(gateway is not null)
                    {
                        backend.Parent = gateway;
                    }
                    else
                    {
                        backend.Parent = _backend;
                    }
                }
                else
                {
                    backend.Parent = _backend;
                }

                _logger.LogInformation($"Starting backend: {backend.Name} on port: {backend.Args.PortNumber} using protocol: {backend.Args.Protocol}.");
                
                // Clients are notified only after `Run` completes. If `Run` throws, the catch
                // below returns `UnexpectedError`, but the list already holds the new instance.
                await backend.Run(true, cancellationToken);
                await _backendHub.Clients.All.NotifyBackendStatusUpdated(backend, cancellationToken);
                backend = null;
            }

            backendTmp = null;
            return Result.Success(true);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Error launching application: {application}.");
            return Result.Failure<bool>(UnexpectedError(ex));
        }
    }

    /// <summary>
    /// Returns success only after a running entry has been stopped and clients notified. An empty
    /// list, an unknown name or a non-running status each produce a distinct failure.
    /// </summary>
    public async Task<Result<bool>> StopBackendApplication(
        BackendApplication application,
        CancellationToken cancellationToken
    )
    {
        try
        {
            _logger.LogTrace($"Shutting down application: {application}...");
            if (_backend.References.Count == 0)
            {
                _logger.LogWarning("No applications found.");
                return Result.Failure<bool>(NoApplication());
            }

            var backendTmp = _backend.References.Find(b =>
                b.ShortName.Equals(application.ToString(), StringComparison.OrdinalIgnoreCase)
            );
            if (backendTmp is null)
            {
                _logger.LogWarning($"Application: {application} could not be found.");
                return Result.Failure<bool>(NotFound(application));
            }

            // Only `Running` may be stopped. Every other status yields `NotRunning`.
            if (backendTmp.Status != BackendStatus.Running)
            {
                _logger.LogWarning($"Application: {application} is not running.");
                return Result.Failure<bool>(NotRunning(application));
            }

            _logger.LogInformation($"Shutting down application: {application}...");
                
            // Unlike start, the entry is not replaced. The same instance stays in the list and is
            // passed to the notification.
            await backendTmp.Stop(cancellationToken);
            await _backendHub.Clients.All.NotifyBackendStatusUpdated(backendTmp, cancellationToken);
            backendTmp = null;

            return Result.Success(true);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"Error shutting down application: {application}.");
            return Result.Failure<bool>(UnexpectedError(ex));
        }
    }

    /// <summary>
    /// `NoApplication` and `UnexpectedError` pass null as the third `Error` argument. The other
    /// helpers pass the application's enum name there.
    /// </summary>
    public static Error NoApplication()
    {
        return new Error(BackendApplicationServiceErrors.NoApplication, "No applications found.", null);
    }

    public static Error NotFound(BackendApplication application)
    {
        return new Error(
            BackendApplicationServiceErrors.NotFound,
            $"Application: {application} was not found.",
            application.ToString()
        );
    }

    public static Error NotRunning(BackendApplication application)
    {
        return new Error(
            BackendApplicationServiceErrors.NotRunning,
            $"Application: {application} is not running.",
            application.ToString()
        );
    }

    public static Error AlreadyRunning(BackendApplication application)
    {
        return new Error(
            BackendApplicationServiceErrors.AlreadyRunning,
            $"Application: {application} is already running.",
            application.ToString()
        );
    }

    public static Error UnknownError(BackendApplication application)
    {
        return new Error(
            BackendApplicationServiceErrors.UnknownError,
            $"Application: {application} has failed to start.",
            application.ToString()
        );
    }

    /// <summary>
    /// Only the exception message goes into the error text. The full exception is logged by the
    /// calling method before this is built.
    /// </summary>
    public static Error UnexpectedError(Exception ex)
    {
        return new Error(
            BackendApplicationServiceErrors.UnexpectedError,
            $"Unexpected error: {ex.Message}",
            null
        );
    }

    /// <summary>
    /// These codes are the first argument of each `Error`, one per helper above, so callers can
    /// branch on the code instead of the message text.
    /// </summary>
    public enum BackendApplicationServiceErrors
    {
        NoApplication,
        NotFound,
        NotRunning,
        AlreadyRunning,
        UnknownError,
        UnexpectedError,
    }
}
