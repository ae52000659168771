/*
 * Answers the diagnostic-info query by asking the backend diagnostic service, one call after
 * another, for version, environment, debugger presence, development mode, database configuration,
 * database connection and service list, and copying each value into one response. Each call
 * returns a result object, and the first failure ends the chain with that error as the handler's
 * failure, so a response is returned only when all seven calls succeed. Cancellation is checked
 * before the first call and after the last, and the token is also passed into every call.
 */
using MediatR;

using Microsoft.Extensions.Logging;

using GarteVia.Core.Messaging;

using System;

using System.Threading;
using System.Threading.Tasks;

using GarteVia.Service.Services.Backend;

namespace GarteVia.Service.Diagnostic.Endpoints.GetInfo;

/// <inheritdoc cref="IQueryHandler{TQuery, TResult}"/>
public class GetDiagnosticInfoHandler : IQueryHandler<GetDiagnosticInfoQueryDto, GetDiagnosticInfoResponseDto>
{
    private readonly ILogger<GetDiagnosticInfoHandler> logger;
    private readonly IDiagnosticService diagnosticService;

    /// <summary>
    /// Initializes a new instance of the <see cref="GetDiagnosticInfoHandler"/> class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    /// <param name="diagnosticService">The diagnostic service instance.</param>
    public GetDiagnosticInfoHandler(
        ILogger<GetDiagnosticInfoHandler> logger,
        IDiagnosticService diagnosticService)
    {
        // Both dependencies are checked here so a missing registration fails at construction
        // instead of at the first query.
        this.logger = logger ?? throw new ArgumentNullException(nameof(logger));

        this.diagnosticService = diagnosticService ?? throw new ArgumentNullException(nameof(diagnosticService));
    }

    /// <inheritdoc cref="IRequestHandler{TRequest, TResponse}.Handle(TRequest, CancellationToken)"/>
    public async Task<Result<GetDiagnosticInfoResponseDto>> Handle(GetDiagnosticInfoQueryDto request, CancellationToken cancellationToken)
    {
        logger.LogDebug($"Handling {nameof(GetDiagnosticInfoHandler)}...");
        // A token already canceled on entry skips every service call. Awaiting Task.FromCanceled
        // throws an OperationCanceledException, so the caller sees an exception rather than a
        // failed Result.
        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning($"Handling  canceled..");
            return await Task.FromCanceled<GetDiagnosticInfoResponseDto>(cancellationToken);
        }
        // Filled one property per step below; if any step fails, this partly filled instance is
        // dropped and never returned.
        GetDiagnosticInfoResponseDto response = new GetDiagnosticInfoResponseDto();

        // Every step follows the same pattern: await the call, on failure log its error and return
        // that error unchanged, otherwise copy Value into the response. Because later calls are
        // not made after a failure, the order of these calls decides which error is reported when
        // several would fail.
        var versionResult = await diagnosticService.GetBackendVersion(cancellationToken);
        if (versionResult.IsFailure)
        {
            logger.LogError("Failed get backend version, reason: {Error}", versionResult.Error);
            // Task.FromResult only wraps the already built failure, so awaiting it yields that
            // failure at once.
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(versionResult.Error));
        }
        response.Version = versionResult.Value;

        var environmentResult = await diagnosticService.GetBackendEnvironment(cancellationToken);
        if (environmentResult.IsFailure)
        {
            logger.LogError("Failed get backend environment, reason: {Error}", environmentResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(environmentResult.Error));
        }
        response.Environment = environmentResult.Value;

        var hasDebuggerResult = await diagnosticService.HasDebugger(cancellationToken);
        if (hasDebuggerResult.IsFailure)
        {
            logger.LogError("Failed check service has debugger, reason: {Error}", hasDebuggerResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(hasDebuggerResult.Error));
        }
        response.HasDebugger = hasDebuggerResult.Value;

        var isDevelopmentResult = await diagnosticService.IsDevelopment(cancellationToken);
        if (isDevelopmentResult.IsFailure)
        {
            logger.LogError("Failed check backend service is development, reason: {Error}", isDevelopmentResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(isDevelopmentResult.Error));
        }
        response.IsDevelopment = isDevelopmentResult.Value;

        var isDatabaseConfiguredResult = await diagnosticService.IsDatabaseConfigured(cancellationToken);
        if (isDatabaseConfiguredResult.IsFailure)
        {
            logger.LogError("Failed check backend service database is configured, reason: {Error}", isDatabaseConfiguredResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(isDatabaseConfiguredResult.Error));
        }
        response.IsDatabaseConfigured = isDatabaseConfiguredResult.Value;

        var isDatabaseConnectedResult = await diagnosticService.IsDatabaseConnected(cancellationToken);
        if (isDatabaseConnectedResult.IsFailure)
        {
            logger.LogError("Failed check backend service database is connected, reason: {Error}", isDatabaseConnectedResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(isDatabaseConnectedResult.Error));
        }
        response.IsDatabaseConnected = isDatabaseConnectedResult.Value;

        var getServicesResult = await diagnosticService.GetBackendServices(cancellationToken);
        if (getServicesResult.IsFailure)
        {
            logger.LogError("Failed check backend services, reason: {Error}", getServicesResult.Error);
            return await Task.FromResult(Result.Failure<GetDiagnosticInfoResponseDto>(getServicesResult.Error));
        }
        response.Services = getServicesResult.Value;

        // Catches cancellation requested while the service calls ran; if it fires, all gathered
        // values are discarded even though every call succeeded.
        if (cancellationToken.IsCancellationRequested)
        {
            logger.LogWarning($"Handling  canceled..");
            return await Task.FromCanceled<GetDiagnosticInfoResponseDto>(cancellationToken);
        }
        // Reached only when all seven calls succeeded and no cancellation was seen at either
        // check.
        return await Task.FromResult(Result.Success(response));
    }
}
