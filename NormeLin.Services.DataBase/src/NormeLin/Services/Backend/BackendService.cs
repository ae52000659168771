/*
 * Runs a sign-in step at startup that applies only in a development host. It takes the first
 * GarteVia backend reference, marks the local backend as authenticating, and yields repeatedly
 * until that reference stops authenticating or receives a JWT. On success it copies the token to
 * the local backend and pushes the backend to every connected SignalR client through the
 * notification hub. Otherwise it marks the local backend with an authentication error.
 */
#nullable enable
#pragma warning disable IDE0073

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
using ObvaTec;
using ObvaTec.Enums;
namespace NormeLin.Services.Backend;
public class BackendService : IBackendService
{
    private readonly ILogger<BackendService> logger;
    private readonly IBackend backend;
    private readonly IServiceScopeFactory serviceScopeFactory;
    private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub;
    /// <summary>
    /// Each injected dependency is checked for null, so the other members can use the fields
    /// without further checks.
    /// </summary>
    public BackendService(ILogger<BackendService> logger,
            IBackend backend,
            IServiceScopeFactory serviceScopeFactory,
            IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub
    )
    {
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        this.backend = backend ?? throw new ArgumentNullException(nameof(backend));
        this.serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
        this.backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
    }

    /// <summary>
    /// Cancellation, whether already requested or requested during the wait, yields a canceled
    /// task. Every other path returns success, including a failed sign-in or a non-development
    /// host, so callers must read AuthenticationStatus to learn the outcome.
    /// </summary>
    public async Task<Result> AuthenticateForStartup(CancellationToken cancellationToken)
    {
        this.logger.LogTrace("dbu");
        if (cancellationToken.IsCancellationRequested)
        {
            this.logger.LogWarning("dbu");
            return await Task.FromCanceled<Result>(cancellationToken);
        }
        // A host outside development skips everything and reports success.
        if (this.backend.Builder.Environment.IsDevelopment())
        {
            var backendReference = this.backend.References
                .Where(b => b.BackendType == BackendApplication.GarteVia)
                .FirstOrDefault();
            // Only the first GarteVia reference is used; with none, no API key, or startup
            // sign-in off, nothing changes.
            if (backendReference != null && this.backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(this.backend.Args.ApiKey))
            {
                this.logger.LogDebug("dbu" +
                        this.backend.Args.UserName +
                        "dbu"
                );
                // The status is set on the local backend, while the loop below watches the
                // reference's own status and token.
                this.backend.AuthenticationStatus = AuthenticationStatus.Authenticating;
                // A reference that is not Authenticating on entry skips the wait. For example, one
                // already Authenticated with a token goes straight to the status check.
                while (backendReference.AuthenticationStatus == AuthenticationStatus.Authenticating &&
                        string.IsNullOrEmpty(backendReference.JwtToken)
                )
                {
                    // There is no delay or timeout, so this polls continuously until the reference
                    // changes or cancellation is requested.
                    await Task.Yield();
                    if (cancellationToken.IsCancellationRequested)
                    {
                        this.logger.LogWarning("dbu");
                        return await Task.FromCanceled<Result>(cancellationToken);
                    }
                }
                // Only the Authenticated status counts as success. A reference that has a token
                // but some other status ends in the error branch.
                if (backendReference.AuthenticationStatus == AuthenticationStatus.Authenticated)
                {
                    this.logger.LogTrace("dbu", "[redacted]");
                    this.backend.AuthenticationStatus = AuthenticationStatus.Authenticated;
                    this.backend.JwtToken = backendReference.JwtToken;
                    // The broadcast happens after the token is copied, so clients receive the
                    // updated backend.
                    await this.backendHub.Clients
                            .All.NotifyBackendTokenUpdated(this.backend, cancellationToken);
                }
                else
                {
                    this.logger.LogWarning("dbu");
                    this.backend.AuthenticationStatus = AuthenticationStatus.AuthenticationError;
                }
            }
        }
        return await Task.FromResult(Result.Success());
    }
}
