/*
 * Initializes the backend in two stages: it builds the graphics control, then, outside the
 * development environment, waits for the first Cad2D reference to finish authenticating and takes
 * over its token. Cancellation is checked before each stage and on every pass of the wait.
 * Awaiting Task.FromCanceled makes cancellation surface as an exception, not as a failed Result. A
 * graphics failure stops initialization and returns that error. Any authentication outcome other
 * than Authenticated only sets the status to Failed, and the call still returns success.
 */
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Backend;
using Jalvavel.Cad.Services.Graphics;
using ObvaTec.Enums;

namespace Jalvavel.Cad.Services.Backend;

/// <summary>
/// Implementation of the backend service
/// </summary>
public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> _logger;
    private readonly IBackend _backend;
    private readonly IGraphicsService _graphicsService;
    private readonly IServiceScopeFactory _serviceScopeFactory;
    /// <summary>
    /// Strongly typed hub context, so clients are called through IBackendNotificationClient methods
    /// and not by string method names.
    /// </summary>
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;

    /// <summary>
    /// Every dependency is null-checked here, so a missing registration fails at construction
    /// rather than partway through Initialize.
    /// </summary>
    public BackendService(
        ILogger<BackendService> logger,
        IBackend backend,
        IGraphicsService graphicsService,
        IServiceScopeFactory serviceScopeFactory,
        IHubContext<BackendNotificationHub,IBackendNotificationClient> backendHub)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _graphicsService = graphicsService ?? throw new ArgumentNullException(nameof(graphicsService));
        _serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        _backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }

    /// <inheritdoc />
    public async Task<Result> Initialize(CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Initializing backend...");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Initialization cancelled");
            // Awaiting a canceled task throws a TaskCanceledException, so callers see cancellation
            // as an exception rather than a Result.
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        // Initialize graphics
        var graphicsResult = await _graphicsService.BuildGraphicsControl(cancellationToken);
        if (graphicsResult.IsFailure)
        {
            _logger.LogError("Graphics initialization failed");
            // The graphics error is passed on unchanged, and authentication is never attempted
            // after a graphics failure.
            return await Task.FromResult(Result.Failure(graphicsResult.Error));
        }
        
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Initialization cancelled");
            return await Task.FromCanceled<Result>(cancellationToken);
        }

        // Authentication is skipped entirely in the development environment, so the backend keeps
        // whatever status and token it already had.
        if (!_backend.Builder.Environment.IsDevelopment())
        {
            // Only the first Cad2D reference is used; if there is none, the result is null and
            // authentication is skipped.
            var cad2DBackend = _backend.References.Where(b => b.BackendType == BackendApplication.Cad2D).FirstOrDefault();
            // All three conditions are needed: a Cad2D reference, the startup flag, and a
            // non-empty API key. Otherwise the status is left untouched.
            if (cad2DBackend is not null && 
                _backend.Args.AuthenticateAtStartup &&
                !string.IsNullOrEmpty(_backend.Args.ApiKey))
            {
                _logger.LogDebug("Authenticating " + _backend.Args.UserName + " against Cad2D");
                // The backend is marked as Authenticating before the wait, so observers can see
                // the pending state while the Cad2D reference works.
                _backend.AuthenticationStatus = AuthenticationStatus.Authenticating;

                // Busy-waits with Task.Yield until the Cad2D reference reports a token or leaves
                // the Authenticating state; nothing here bounds the wait, so only cancellation or a
                // status change by another party ends it.
                while (string.IsNullOrEmpty(cad2DBackend.JwtToken) &&
                       cad2DBackend.AuthenticationStatus == AuthenticationStatus.Authenticating)
                {
                    await Task.Yield();

                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning("Initialization cancelled");
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }

                // A non-empty token with a status other than Authenticated still falls through to
                // anonymous use; only Authenticated copies the token.
                if (cad2DBackend.AuthenticationStatus == AuthenticationStatus.Authenticated)
                {
                    _logger.LogTrace("Authenticated with JwtToken (redacted)");
                    _backend.AuthenticationStatus = cad2DBackend.AuthenticationStatus;
                    _backend.JwtToken = cad2DBackend.JwtToken;
                    // Every connected hub client is told about the new token, passing the whole
                    // backend object.
                    await _backendHub.Clients.All.NotifyBackendTokenUpdated(_backend, cancellationToken);
                }
                else
                {
                    _logger.LogWarning("Could not authenticate. Setting current anonymous.");
                    // Failed stands for the anonymous fallback, and Initialize still reports
                    // success below.
                    _backend.AuthenticationStatus = AuthenticationStatus.Failed;
                }
            }

            cad2DBackend = null;
        }

        return await Task.FromResult(Result.Success());
    }
}
