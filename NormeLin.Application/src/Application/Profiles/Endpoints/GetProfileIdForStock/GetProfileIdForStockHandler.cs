/*
 * Answers a query for the profile ids tied to stock by passing the requested ids to the profile
 * database service and wrapping the service's result in a response DTO. A null id list is sent as
 * an empty list. If the token is already cancelled, the handler returns a cancelled task instead
 * of calling the database.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.Services.DataBase.Profiles;

namespace NormeLin.Application.Profiles.Endpoints.GetProfileIdForStock;

public class GetProfileIdForStockHandler(
    ILogger<GetProfileIdForStockHandler> logger,
    IMapper mapper,
    IDbProfileService service)
    : IQueryHandler<GetProfileIdForStockQueryDto, GetProfileIdForStockResponseDto> {
    private readonly ILogger<GetProfileIdForStockHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly IDbProfileService _service = service ?? throw new ArgumentNullException(nameof(service));

    public async Task<Result<GetProfileIdForStockResponseDto>> Handle(
        GetProfileIdForStockQueryDto query, CancellationToken cancellationToken) {
        _logger.LogDebug($"{nameof(GetProfileIdForStockHandler)}");

        if (cancellationToken.IsCancellationRequested) {
            _logger.LogWarning($"{nameof(GetProfileIdForStockHandler)}: cancellation requested!");
            // Task.FromCanceled yields an already-cancelled task, so awaiting it throws
            // OperationCanceledException rather than returning a failed Result.
            return await Task.FromCanceled<GetProfileIdForStockResponseDto>(cancellationToken);
        }

        return (await _service.GetProfileIdForStock((query.ProfileIds ?? []), cancellationToken))
                              .ToResult(dictionary => new GetProfileIdForStockResponseDto(dictionary));
    }
}
