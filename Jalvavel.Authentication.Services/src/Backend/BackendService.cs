/*
 * Performs a one-time start-up step that logs in with the configured user name and password, but
 * only in the Development environment and when start-up authentication is requested with a
 * non-empty API key. The login service comes from a short-lived scope. The outcome is written to
 * the shared backend object's status and token, and all SignalR clients are told when a token
 * arrives. Cancellation is checked before and after this work.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;
using Jalvavel.Authentication.Services.Authentication;

namespace Jalvavel.Authentication.Services.Backend;

public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> logger;
    private readonly IBackend backend;
    private readonly IServiceScopeFactory serviceScopeFactory;
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub;

    public BackendService(
        ILogger<BackendService> logger,
        IBackend backend,
        IServiceScopeFactory serviceScopeFactory,
        IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
    {
        // Each dependency is required, and a null argument throws ArgumentNullException at
        // construction.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.backend = backend ?? throw new ArgumentNullException(nameof(backend));
        this.serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        this.backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }

    public async Task<Result> Initialize(CancellationToken cancellationToken)
    {
        logger.LogTrace("");

        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Cancel signal received!");
            // Awaiting a canceled task throws OperationCanceledException, so the caller gets an
            // exception rather than a Result.
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        if (backend.Builder.Environment.IsDevelopment()
            && backend.Args.AuthenticateAtStartup
            && !string.IsNullOrEmpty(backend.Args.ApiKey))
        {
            logger.LogDebug("Authenticate '" + backend.Args.UserName + "'");
            // Status is set before the awaited login so observers see Authenticating while it
            // runs; a successful result with a null value leaves it at Authenticating.
            backend.AuthenticationStatus = AuthenticationStatus.Authenticating;
            // The scope and the ILoginService it yields are disposed when Initialize returns.
            using var serviceScope = serviceScopeFactory.CreateScope();
            var loginResult = await serviceScope.ServiceProvider
                .GetRequiredService<ILoginService>()
                .Login(backend.Args.UserName, backend.Args.UserPassword, cancellationToken);
            if(loginResult.IsFailure)
            {
                logger.LogWarning("Login Failure (KeyCloak): " + loginResult.Error);
                backend.AuthenticationStatus = AuthenticationStatus.Failed;
            }
            else if (loginResult.Value is not null)
            {
                logger.LogDebug("Login: " + loginResult.Value.Name);
                backend.JwtToken = loginResult.Value.AccessToken;
                backend.AuthenticationStatus = AuthenticationStatus.Authenticated;
                // Clients are notified only after the token and status are stored, so they receive
                // the updated backend object.
                await backendHub.Clients.All.NotifyBackendTokenUpdated(backend, cancellationToken);
            }
        }

        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning("Cancel signal received!");
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        return await Task.FromResult(Result.Success());
    }
}
