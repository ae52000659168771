/*
 * Answers the stock-article-id query with a single call to the threshold database service and maps
 * the outcome into the response DTO. DbService and MapToResponse come from the base handler, which
 * receives the injected service and mapper.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.GetByStockArticleIds;

public partial class GetByStockArticleIdsHandler(
    ILogger<GetByStockArticleIdsHandler> logger,
    IMapper mapper,
    IDbStorageThresholdService dbService) :
    BaseDbDomainQueryHandler<GetByStockArticleIdsQueryDto,
        GetByStockArticleIdsResponseDto,
        IDbStorageThresholdService>(logger, mapper, dbService)
{
    /// <summary>
    /// Both the ids and the company id pass through unchanged, and ToResult is given MapToResponse
    /// to shape the service's return into the response DTO.
    /// </summary>
    protected override sealed async Task<Result<GetByStockArticleIdsResponseDto>> GetResult(GetByStockArticleIdsQueryDto query,
        CancellationToken cancellationToken)
        => (await DbService.GetByStockArticleIds(
                stockArticleIds: query.StockArticleIds,
                companyId: query.CompanyId,
                cancellationToken: cancellationToken))
            .ToResult(MapToResponse);
}
