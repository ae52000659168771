/*
 * Handles the delete-by-stock-article-ids command by passing the article ids and company id to the
 * storage threshold database service and wrapping the number of removed rows in a
 * DeleteResponseDto for the endpoint.
 */
using System;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;
using GarteVia.Core.Extensions.Data;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using System.Threading.Tasks;
using System.Threading;

namespace Jalvavel.Stock.Application.StorageThresholds.Endpoints.DeleteByStockArticleIds;

/// <summary>
/// "deleted" is the action label handed to the base command handler.
/// </summary>
public class DeleteByStockArticleIdsHandler(ILogger<DeleteByStockArticleIdsHandler> logger, IMapper mapper, IDbStorageThresholdService dbService) : BaseDbDomainCommandHandler<DeleteByStockArticleIdsQueryDto, DeleteResponseDto, IDbStorageThresholdService>(logger, mapper, dbService, "deleted")
{
  /// <summary>
  /// The service result goes through ToResult, which builds the response from the returned count,
  /// so three removed thresholds become DeleteResponseDto(3).
  /// </summary>
  protected override async Task<Result<DeleteResponseDto>> ExecuteCommand(DeleteByStockArticleIdsQueryDto command, CancellationToken cancellationToken) =>
    (await DbService.DeleteByStockArticleIds(command.StockArticleIds, command.CompanyId, cancellationToken)).ToResult(nbDeleted => new DeleteResponseDto(nbDeleted));
}
