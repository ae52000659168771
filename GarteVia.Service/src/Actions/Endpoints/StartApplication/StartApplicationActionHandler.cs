using MediatR;
using GarteVia.Core.Messaging;
using GarteVia.Service.Services.Backend;

namespace GarteVia.Service.Actions.Endpoints.StartApplication;

public class StartApplicationActionHandler(ILogger<StartApplicationActionHandler> logger, IBackendApplicationService backendApplicationService) : IQueryHandler<StartApplicationActionQueryDto, StartApplicationActionResponseDto>
{
    /// <summary>
    /// Null dependencies fail at construction instead of on the first request.
    /// </summary>
    private readonly ILogger<StartApplicationActionHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IBackendApplicationService _service = backendApplicationService ?? throw new ArgumentNullException(nameof(backendApplicationService));

    public async Task<Result<StartApplicationActionResponseDto>> Handle(StartApplicationActionQueryDto query, CancellationToken cancellationToken)
    {
        _logger.LogDebug($"{nameof(StartApplicationActionHandler)} started!!");
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning($"Cancellation Requested , request will be canceled.");
            // Awaiting a cancelled task throws OperationCanceledException, so cancellation leaves
            // as an exception rather than as a failed Result.
            return await Task.FromCanceled<StartApplicationActionResponseDto>(cancellationToken);
        }

        // The response carries no data; success alone signals that the start went through.
        StartApplicationActionResponseDto response = new();

        var startResult = await _service.StartBackendApplication(query.Application,cancellationToken);
        if (startResult.IsFailure)
        {
            _logger.LogError($"{Enum.GetName(query.Application)} start filed .");
            // The service's error passes through unchanged so the endpoint reports its cause.
            return await Task.FromResult(Result.Failure<StartApplicationActionResponseDto>(startResult.Error));
        }

        return await Task.FromResult(Result.Success(response));
    }
}
