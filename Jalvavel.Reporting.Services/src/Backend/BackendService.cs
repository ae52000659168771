/*
 * At startup outside Development, waits for the BpgServer backend reference to finish
 * authenticating, then copies its outcome onto the shared backend object. On success it also
 * stores the token and broadcasts the backend to every hub client. The constructor rejects any
 * null dependency with ArgumentNullException.
 */
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarteVia.Core;
using GarteVia.Core.Attributes;
using GarteVia.Core.Hubs;
using GarteVia.Core.Messaging;
using Microsoft.AspNetCore.SignalR;
using GarteVia.Core.Services.Backend;
using ObvaTec.Enums;

namespace Jalvavel.Reporting.Services.Backend;

public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> _logger;
    private readonly IBackend _backend;
    private readonly IServiceScopeFactory _backendServiceScopeFactory;
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;

    public BackendService(
        ILogger<BackendService> logger, 
        IBackend backend,
        IServiceScopeFactory serviceScopeFactory,
        IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _backend = backend ?? throw new ArgumentNullException(nameof(backend));
        _backendServiceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        _backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }

    /// <summary>
    /// Returns a canceled task only when cancellation is seen, and Success on every other path,
    /// including failed authentication, whose outcome is recorded only in AuthenticationStatus.
    /// </summary>
    public async Task<Result> InitializeConnection(CancellationToken cancellationToken)
    {
        _logger.LogTrace(
            $"[BackendService.InitializeConnection]");

        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("cancellationToken.Cancel");
            return await Task.FromCanceled<Result>(cancellationToken);
        }
        
        // In Development the authentication step is skipped and Success is returned at once.
        if (_backend.Builder.Environment.IsDevelopment() == false)
        {
            var pServer = _backend.References.Where(b =>
                b.BackendType == BackendApplication.BpgServer).FirstOrDefault();
            
            // All three conditions must hold: a BpgServer reference exists, AuthenticateAtStartup
            // is set, and ApiKey is non-empty; otherwise nothing is changed.
            if (pServer != null && _backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(_backend.Args.ApiKey))  
            {
                _logger.LogDebug($"Set {nameof(BackendApplication.BpgServer)} ---> {nameof(AuthenticationStatus.Authenticating)} for user {_backend.Args.UserName}");
                _backend.AuthenticationStatus = AuthenticationStatus.Authenticating;

                // Exits only once pServer gets a token or leaves Authenticating, so it depends on
                // other code updating that reference. If the status is not Authenticating on
                // entry, the loop body never runs.
                while (string.IsNullOrEmpty(pServer.JwtToken) && pServer.AuthenticationStatus == AuthenticationStatus.Authenticating)
                {
                    // Yields between checks with no delay, so the loop polls as often as the
                    // scheduler resumes it.
                    await Task.Yield();

                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.LogWarning("cancellationToken.Cancel");
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }
                
                // A token that arrives while the status is still Authenticating leaves the loop
                // but lands in the else branch, which sets Error.
                if (pServer.AuthenticationStatus == AuthenticationStatus.Authenticated)
                {
                    // Only the token's length is logged, never the token itself.
                    _logger.LogTrace("[BackendService.Authenticate] Token[{TokenLength}]",
                                     pServer.JwtToken?.Length ?? 0);
                    _backend.AuthenticationStatus = AuthenticationStatus.Authenticated;
                    _backend.JwtToken = pServer.JwtToken;

                    await _backendHub.Clients.All.NotifyBackendTokenUpdated(
                        _backend, cancellationToken);
                }
                else
                {
                    _logger.LogWarning("Authentication invalid");
                    _backend.AuthenticationStatus = AuthenticationStatus.Error;
                }
                
                pServer = null;
            }
        }
        
        return Result.Success();
    }
}
