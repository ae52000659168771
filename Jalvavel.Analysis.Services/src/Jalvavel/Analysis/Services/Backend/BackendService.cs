/*
 * Sets up the backend at startup and, only in the Development environment, takes its
 * authentication from a referenced Analysis backend. Initialize first checks for cancellation,
 * then looks for the first reference whose BackendType is Analysis. If one exists and the startup
 * args ask for authentication with a non-empty API key, it marks this backend Authenticating and
 * polls the reference until it holds a token or leaves Authenticating. On Authenticated it copies
 * the token and pushes this backend to every hub client; otherwise it marks itself Failed. Every
 * path that is not cancelled returns Result.Success.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;

namespace Jalvavel.Analysis.Services.Backend;

public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> _logger;

    private readonly IBackend _backend;

    private readonly IServiceScopeFactory _serviceScopeFactory;

    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;

    /// <summary>
    /// All four dependencies are required; a null one throws ArgumentNullException with a parameter
    /// name taken from the resource table.
    /// </summary>
    public BackendService(ILogger<BackendService> logger, IBackend backend, IServiceScopeFactory serviceScopeFactory, IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
    {
        _logger = logger ?? throw new ArgumentNullException(ResourceStrings.GetString(22024));
        _backend = backend ?? throw new ArgumentNullException(ResourceStrings.GetString(22017));
        _serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(ResourceStrings.GetString(22137));
        _backendHub = backendHub ?? throw new ArgumentNullException(ResourceStrings.GetString(22125));
    }

    public async Task<Result> Initialize(CancellationToken cancellationToken)
    {
        _logger.LogTrace(ResourceStrings.GetString(22106));
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning(ResourceStrings.GetString(22203));
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        // Outside Development, nothing happens beyond the cancellation check and the method
        // returns success.
        if (_backend.Builder.Environment.IsDevelopment())
        {
            IBackend? analysisBackend = _backend.References
                .Where(b => ((IBackendBase)b).BackendType == BackendApplication.Analysis)
                .FirstOrDefault();

            // With no Analysis reference, authentication turned off or an empty key, this
            // backend's status stays as it was.
            if (analysisBackend != null && _backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(_backend.Args.ApiKey))
            {
                _logger.LogDebug(ResourceStrings.GetString(22188) + _backend.Args.UserName + ResourceStrings.GetString(22270));
                ((IBackendBase)_backend).AuthenticationStatus = AuthenticationStatus.Authenticating;

                // Task.Yield lets other work run between checks. There is no timeout, so a
                // reference that stays Authenticating without a token keeps this loop going until
                // the token is cancelled.
                while (string.IsNullOrEmpty(((IBackendBase)analysisBackend).JwtToken)
                       && ((IBackendBase)analysisBackend).AuthenticationStatus == AuthenticationStatus.Authenticating)
                {
                    await Task.Yield();
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning(ResourceStrings.GetString(22203));
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }

                // The status decides the outcome: a token without Authenticated status still leads
                // to Failed.
                if (((IBackendBase)analysisBackend).AuthenticationStatus == AuthenticationStatus.Authenticated)
                {
                    // The real token is replaced by a mask in the log.
                    _logger.LogTrace(ResourceStrings.GetString(22268), "***");
                    ((IBackendBase)_backend).AuthenticationStatus = AuthenticationStatus.Authenticated;
                    ((IBackendBase)_backend).JwtToken = ((IBackendBase)analysisBackend).JwtToken;
                    // Clients are notified only after both status and token are set, so the
                    // backend they receive already carries them.
                    await _backendHub.Clients.All.NotifyBackendTokenUpdated((IBackendBase)_backend, cancellationToken);
                }
                else
                {
                    _logger.LogWarning(ResourceStrings.GetString(22238));
                    ((IBackendBase)_backend).AuthenticationStatus = AuthenticationStatus.Failed;
                }
            }
        }

        return Result.Success();
    }
}
