/*
 * Stops a backend application on request and reports whether it worked. The handler first checks
 * for cancellation, then asks the backend application service to stop the application named in the
 * query, and turns that call's outcome into a Result. A failure carries the service's error, and a
 * success carries an empty response record.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Service.Services.Backend;

namespace GarteVia.Service.Actions.Endpoints.StopApplication;

public class StopApplicationActionHandler(ILogger<StopApplicationActionHandler> logger, IBackendApplicationService
    backendApplicationService) : IQueryHandler<StopApplicationActionQueryDto, StopApplicationActionResponseDto>
{
    /// <summary>
    /// A null dependency fails here, when the handler is built, with ArgumentNullException instead
    /// of a null reference at first use.
    /// </summary>
    private readonly ILogger<StopApplicationActionHandler> _logger = logger ??
                                                                     throw new ArgumentNullException(
                                                                         nameof(logger));

    private readonly IBackendApplicationService _backendApplicationService = backendApplicationService ??
                                                                   throw new ArgumentNullException(
                                                                       nameof(backendApplicationService));
    
    public async Task<Result<StopApplicationActionResponseDto>> Handle(
        StopApplicationActionQueryDto query,
        CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling request");
        
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Handling was cancelled");
            
            // Awaiting a cancelled task throws OperationCanceledException, so the caller gets an
            // exception rather than a failed Result, and the service is never called.
            return await Task.FromCanceled<Result<StopApplicationActionResponseDto>>(cancellationToken);
        }
        
        var result = new StopApplicationActionResponseDto();
        
        // Call the handling service
        var response = await _backendApplicationService.StopBackendApplication(query.Application, cancellationToken);
        
        if (response.IsFailure)
        {
            _logger.LogError("Failed to stop backend application {Application}", query.Application);
            
            // The service's error is passed on unchanged.
            return await Task.FromResult(Result.Failure<StopApplicationActionResponseDto>(response.Error));
        }
        
        return await Task.FromResult(Result.Success(result));
    }
}
