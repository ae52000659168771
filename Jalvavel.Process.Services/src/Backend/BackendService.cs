/*
 * Runs the backend's startup authentication step. Outside the Development environment it looks for
 * an App-type reference. When the startup arguments ask for authentication with a non-empty
 * ApiKey, it waits for that reference to obtain a JwtToken. The wait is a yield loop that polls
 * state on the reference, so other code must fill in the reference's token and status while this
 * method runs. On success the token is copied onto the backend and all SignalR hub clients are
 * notified; otherwise the backend status records failure.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Hubs;
using GarteVia.Core.Services.Backend;
using GarteVia.Core.Messaging;
using ObvaTec.Enums;

namespace Jalvavel.Process.Services.Backend
{
    public class BackendService: IBackendService
    {
        #region Fields
        private readonly ILogger<BackendService> _logger;
        private readonly IBackend _backend;
        private readonly IHubContext<BackendNotificationHub, IBackendNotificationClient> _backendHub;
        private readonly IServiceScopeFactory _serviceScopeFactory;
        #endregion

        #region Constructor
        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public BackendService(ILogger<BackendService> logger, IBackend backend, IServiceScopeFactory serviceScopeFactory,
            IHubContext<BackendNotificationHub, IBackendNotificationClient> backendHub)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _backend = backend ?? throw new ArgumentNullException(nameof(backend));
            _serviceScopeFactory = serviceScopeFactory ?? throw new ArgumentNullException(nameof(serviceScopeFactory));
            _backendHub = backendHub ?? throw new ArgumentNullException(nameof(backendHub));
        }
        #endregion

        #region IBackend - Methods        
        public async Task<Result> StartBackendAsync(CancellationToken cancellationToken = default)
        {                        
            _logger.LogTrace($"BackendService: {nameof(StartBackendAsync)}");
            // If cancellation is already requested before any work, the method returns a canceled
            // task instead of a Result.
            if (cancellationToken.IsCancellationRequested) { _logger.LogWarning($"BackendService quit by CT {nameof(StartBackendAsync)}."); return await Task.FromCanceled<Result>(cancellationToken); }
            #region How to find / Authenticate the Main App

            // In Development the whole authentication block is skipped and the method returns
            // success at once.
            if (!_backend.Builder.Environment.IsDevelopment())
            {                                
                // Takes the first reference whose BackendType is App; if none is found the result
                // is null, which skips authentication.
                var app = _backend.References.Where(b => b.BackendType == BackendApplication.App).FirstOrDefault();
                if (app != null && _backend.Args.AuthenticateAtStartup && !string.IsNullOrEmpty(_backend.Args.ApiKey))
                {
                    //App !IsDev == MainApp && MainApp.ApiKey from args
                    _logger.LogDebug($"The ProcessService will use the APIKEY from the ProcessController of : {_backend.Args.UserName}");
                    _backend.AuthenticationStatus = AuthenticationStatus.ApiKeyUsed; //Inform the App side of our behavior                    

                    //Ensure that the client has the correct properties for authenticating using the ApiKey
                    while (string.IsNullOrEmpty(app.JwtToken) && app.AuthenticationStatus == AuthenticationStatus.ApiKeyUsed)
                    {
                        // Yielding lets other work update the reference. The loop has no count or
                        // time limit and ends only when a token appears, the status changes or
                        // cancellation is requested.
                        await Task.Yield();
                        if (cancellationToken.IsCancellationRequested) { _logger.LogWarning($"BackendService quit by CT {nameof(StartBackendAsync)}."); return await Task.FromCanceled<Result>(cancellationToken); }
                    }
                    // For example, a token that arrives while the status is still ApiKeyUsed leads
                    // to the else branch, since only ApiKeyToken counts as success.
                    if (app.AuthenticationStatus == AuthenticationStatus.ApiKeyToken)
                    {
                        _logger.LogTrace("We got a JwtToken.");
                        _backend.AuthenticationStatus = AuthenticationStatus.ApiKeyToken; //The token and ApiKey are now Valid.
                        _backend.JwtToken = app.JwtToken;
                        //MainApp no more needed.
                        await _backendHub.Clients.All.NotifyBackendTokenUpdated(_backend, cancellationToken);
                    }
                    else
                    {
                        _logger.LogWarning("The JwtToken was still not present after X retry");
                        _backend.AuthenticationStatus = AuthenticationStatus.AuthenticationFailed;
                    }
                }
            }
            #endregion
            // Every non-canceled path returns success, including failed authentication, so callers
            // learn the outcome from AuthenticationStatus.
            return await Task.FromResult(Result.Success());  
        }
        #endregion
    }
}
