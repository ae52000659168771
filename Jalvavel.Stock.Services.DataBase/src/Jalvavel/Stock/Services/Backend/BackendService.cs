/*
 * Runs a startup step that, only in a development environment, waits for the first referenced
 * backend of type Service to finish authenticating, copies its JWT onto this backend and notifies
 * every hub client. It acts only when such a partner exists, AuthenticateAtStartup is set and an
 * ApiKey is present; otherwise it returns success and leaves this backend's status untouched.
 */
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.SignalR;


namespace Jalvavel.Stock.Services.Backend;

/// <inheritdoc />
public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> logger;
    private readonly IBackend backend;
    private readonly IServiceScopeFactory scopeFactory;
    /// <summary>
    /// Hub context used to push the updated backend to all connected clients once a token has been
    /// taken over.
    /// </summary>
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> backendNotifcationHub;

    public BackendService(
        ILogger<BackendService> logger, 
        IBackend backend, 
        IServiceScopeFactory serviceScopeFactory,
        IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
    {
        // Each dependency is required and a null throws at construction, so the methods below use
        // the fields without checks.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.backend = backend ?? throw new ArgumentNullException(nameof(backend));
        this.scopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        this.backendNotifcationHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }

    /// <inheritdoc />
    public async Task<Result> Initialize(CancellationToken cancellationToken)
    {
        logger.LogTrace($"Enter Method '{nameof(Initialize)}'");

        // Checked before any state change, so a cancelled call leaves AuthenticationStatus as it
        // was and the returned task is cancelled rather than carrying a Result.
        if (cancellationToken.IsCancellationRequested) {
            logger.LogWarning("cancellation requested");
            return await Task.FromCanceled<Result>(cancellationToken);
        }
        
        // authentication will be started only during development phase 
        if (!backend.Builder.Environment.IsDevelopment()) return Result.Success();
        
        // autentication will be processed only if a valid backend was found
        var partnerbackend = backend.References.Where(b=>b.BackendType == BackendApplication.Service).FirstOrDefault();
        if (partnerbackend is not null && backend.Args.AuthenticateAtStartup) {
            
            // check if we can use a ApiKey
            if (!string.IsNullOrEmpty(backend.Args.ApiKey)) {
                logger.LogDebug($"Initialize authentication for user {backend.Args.UserName} started");
                backend.AuthenticationStatus = AuthenticationStatus.Authenticating;

                // Spins with Task.Yield until the partner gets a token or leaves Authenticating,
                // with no timeout; if the partner is not Authenticating on entry, the loop is
                // skipped.
                while (string.IsNullOrEmpty(partnerbackend.JwtToken) && partnerbackend.AuthenticationStatus == AuthenticationStatus.Authenticating) {
                    await Task.Yield();
                    if (cancellationToken.IsCancellationRequested) {
                        logger.LogWarning("cancellation requested");
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }

                // Only Authenticated counts; a partner still Authenticating but already holding a
                // token, or in any other state, marks this backend Failed.
                if (partnerbackend.AuthenticationStatus == AuthenticationStatus.Authenticated) {
                    logger.LogTrace("Take token from partnerbackend.");
                    
                    backend.AuthenticationStatus = AuthenticationStatus.Authenticated;
                    backend.JwtToken = partnerbackend.JwtToken;
                    // Sent after the token is assigned so clients receive the new value.
                    await backendNotifcationHub.Clients.All.NotifyBackendTokenUpdated(backend, cancellationToken);
                } else {
                    logger.LogWarning("BackendService authentication failed!");
                    backend.AuthenticationStatus = AuthenticationStatus.Failed;
                }
            }

            // clear reference!
            partnerbackend = null;
        }

        // Success is returned even after a failed authentication; that outcome shows only in
        // AuthenticationStatus.
        return await Task.FromResult(Result.Success());
    }
}
