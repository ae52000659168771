/*
 * Outside development, waits for the Gateway reference to finish authenticating, then copies its
 * outcome and token onto the backend and broadcasts the updated backend to every SignalR
 * notification client. Initialize re-checks the reference after each yield, so some other
 * component must set the reference's JwtToken or AuthenticationStatus for the wait to end.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Hosting;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;

namespace GarteVia.Gateway.Services.Backend;

public class BackendService(ILogger<BackendService> logger, IBackend backend, IServiceScopeFactory serviceScopeFactory, IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub) : IBackendService
{
    private readonly ILogger<BackendService> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IBackend _backend = backend ?? throw new ArgumentNullException(nameof(backend));
    private readonly IServiceScopeFactory _serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    
    public async Task<Result> Initialize(CancellationToken cancellationToken = default) 
    {
        _logger.LogTrace("BackendService.RegisterAsync called.");

        // Awaiting Task.FromCanceled throws TaskCanceledException to the caller instead of
        // returning a Result.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("BackendService.RegisterAsync cancelled.");
            return await Task.FromCanceled<Result>(cancellationToken);
        }
        
        // In development nothing is attempted and Success is returned.
        if (!_backend.Builder.Environment.IsDevelopment())
        {
            // Only the first Gateway reference is used; if there is none, AuthenticateAtStartup is
            // off or ApiKey is empty, nothing changes and Success is returned.
            var localhost = _backend.References.Where(b => b.BackendType == BackendApplication.Gateway).FirstOrDefault();
            if (localhost is not null && _backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(_backend.Args.ApiKey))
            {
                _logger.LogDebug("BackendService.RegisterAsync request attestation for " + _backend.Args.UserName + ".");
                _backend.AuthenticationStatus = AuthenticationStatus.Authenticating;

                // The wait ends once a token appears or the status leaves Authenticating; if the
                // reference is not Authenticating on entry, there is no wait at all.
                while (string.IsNullOrEmpty(localhost.JwtToken) && localhost.AuthenticationStatus is AuthenticationStatus.Authenticating)
                {
                    await Task.Yield();
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning("BackendService.RegisterAsync cancelled.");
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }

                // Only Authenticated counts as success; any other final status marks the backend
                // Failed, yet the method still returns Success.
                if (localhost.AuthenticationStatus is AuthenticationStatus.Authenticated)
                { 
                    _logger.LogTrace("BackendService.RegisterAsync successful.");
                    _backend.AuthenticationStatus = AuthenticationStatus.Authenticated;
                    _backend.JwtToken = localhost.JwtToken;
                    await _backendHub.Clients.All.NotifyBackendTokenUpdated(_backend, cancellationToken);
                }
                else
                {
                    _logger.LogWarning("BackendService.RegisterAsync failed.");
                    _backend.AuthenticationStatus = AuthenticationStatus.Failed;
                }
            }
        }

        return Result.Success();
    }
}
