/*
 * Answers the health status query by running the health check service and mapping its report into
 * the response DTO with AutoMapper. All three dependencies must be non-null at construction. Each
 * stage is logged: a debug entry on arrival, a warning when already cancelled, and an error when
 * the check fails.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Health;
using GarteVia.Core.Messaging;
using GarteVia.Service.Services.Backend;

namespace GarteVia.Service.Health.Endpoints.GetStatus;

public class GetHealthStatusHandler : IQueryHandler<GetHealthStatusQueryDto, GetHealthStatusResponseDto>
{
    private readonly ILogger<GetHealthStatusHandler> _logger;
    private readonly IHealthCheckService _healthCheckService;
    private readonly IMapper _mapper;

    /// <summary>
    /// Constructor for GetHealthStatusHandler
    /// </summary>
    public GetHealthStatusHandler(
        ILogger<GetHealthStatusHandler> logger,
        IHealthCheckService healthCheckService,
        IMapper mapper)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _healthCheckService = healthCheckService ?? throw new ArgumentNullException(nameof(healthCheckService));
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }

    public async Task<Result<GetHealthStatusResponseDto>> Handle(
        GetHealthStatusQueryDto request, CancellationToken cancellationToken)
    {
        _logger.LogDebug("Handling GetHealthStatusQuery");

        // Cancellation is only checked before the check starts, and CheckHealth takes no token, so
        // a cancellation after this point does not stop it.
        if (cancellationToken.IsCancellationRequested)
        {
            _logger.LogWarning("Health status query was cancelled");
            // Awaiting the cancelled task throws an OperationCanceledException to the caller
            // instead of returning a failure result.
            return await Task.FromCanceled<GetHealthStatusResponseDto>(cancellationToken);
        }

        var healthResult = await _healthCheckService.CheckHealth();

        if (healthResult.IsFailure)
        {
            _logger.LogError("Health check failed: " + healthResult.Error.Message);
            // The check's own error is passed on unchanged, so the endpoint receives the same
            // error.
            return await Task.FromResult(Result.Failure<GetHealthStatusResponseDto>(healthResult.Error));
        }

        var response = _mapper.Map<GetHealthStatusResponseDto>(healthResult.Value);
        return await Task.FromResult(Result.Success(response));
    }
}
