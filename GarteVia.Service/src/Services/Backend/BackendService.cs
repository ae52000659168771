/*
 * Sets up backend authentication at startup: outside the Development environment it takes the
 * first reference whose type is Authentication and, if startup authentication is on and an API key
 * is set, waits for that reference to finish authenticating. On success the token is copied onto
 * the shared backend object and all hub clients are notified. On failure the backend is marked
 * Failed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;


using GarteVia.Core.Services.Backend;
using Microsoft.AspNetCore.SignalR;

namespace GarteVia.Service.Services.Backend;

public class BackendService : IBackendService  {
    private readonly ILogger<BackendService> _logger;
    private readonly IBackend _backend;
    private readonly IServiceScopeFactory _serviceScopeFactory;
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;
    /// <summary>
    /// Each dependency is checked for null in the order of the parameters, so the first null
    /// argument found is the one reported.
    /// </summary>
    public BackendService(ILogger<BackendService> logger, IBackend backend , IServiceScopeFactory serviceScopeFactory , IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
    {
        if (logger == null)
            throw new ArgumentNullException(nameof(logger));
        _logger = logger;
        
        if (backend == null)
            throw new ArgumentNullException(nameof(backend));
        _backend = backend;

        if (serviceScopeFactory == null)
            throw new ArgumentNullException(nameof(serviceScopeFactory));
        _serviceScopeFactory = serviceScopeFactory;
        
        if (backendHub == null)
            throw new ArgumentNullException(nameof(backendHub));
        _backendHub = backendHub;
    }

    public async Task<Result> Initialize(CancellationToken cancellationToken)
    {
        _logger.LogTrace("Ensuring Backend Tokens");
        // Awaiting a cancelled task throws, so cancellation reaches the caller as an exception
        // rather than as a Result.
        if (cancellationToken.IsCancellationRequested) {
            _logger.LogWarning("Enter Cancellation request on EnsureBackendTokens");
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        if (!_backend.Builder.Environment.IsDevelopment()) {
            var handlerToBackendAdapter = _backend.References
                .Where(b => b.BackendType == ObvaTec.Enums.BackendApplication.Authentication)
                .FirstOrDefault();
            if (handlerToBackendAdapter != null) {
                // With no authentication reference, startup authentication off, or an empty key,
                // the method skips straight to success and leaves the backend status unchanged.
                if (_backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(_backend.Args.ApiKey)) {
                    _logger.LogDebug("Adding API-Key for User " + _backend.Args.UserName);
                    _backend.AuthenticationStatus = ObvaTec.Enums.AuthenticationStatus.Authenticating;

                    // The loop polls, yielding on each pass, until the reference has a token or
                    // its own status leaves Authenticating. If that status is not Authenticating
                    // on entry, the loop does not run.
                    while (string.IsNullOrEmpty(handlerToBackendAdapter.JwtToken) && handlerToBackendAdapter.AuthenticationStatus == ObvaTec.Enums.AuthenticationStatus.Authenticating) {
                        await Task.Yield();

                        if (cancellationToken.IsCancellationRequested) { 
                            _logger.LogWarning("Enter Cancellation request on EnsureBackendTokens");
                            return await Task.FromCanceled<Result>(cancellationToken);
                        }
                    }

                    // The outcome depends only on the reference's status, not on whether a token
                    // arrived.
                    if (handlerToBackendAdapter.AuthenticationStatus == ObvaTec.Enums.AuthenticationStatus.Authenticated) { 
                            _logger.LogTrace("JWT-Token received");
                            _backend.AuthenticationStatus = ObvaTec.Enums.AuthenticationStatus.Authenticated;
                            _backend.JwtToken = handlerToBackendAdapter.JwtToken;
                            await _backendHub.Clients.All.NotifyBackendTokenUpdated(_backend, cancellationToken);
                       
                    } else { 
                        // Failure is recorded only in the status; the method still returns
                        // success.
                        _logger.LogWarning("Backends couldn't be initilized");
                        _backend.AuthenticationStatus = ObvaTec.Enums.AuthenticationStatus.Failed;
                    }
                }
            }
        }


        return await Task.FromResult(Result.Success());
    }
    
}
