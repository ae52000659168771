using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteItems;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetTemplate;

namespace Jalvavel.Stock.HttpServices.StorageThresholds;

/// <summary>
///     Interface for the storage threshold http service.
/// </summary>
public interface IStorageThresholdHttpService
{
  /// <summary>
  ///     Gets all storage thresholds.
  /// </summary>
  /// <param name="query">The GetAll query</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="ItemsResponseDto{StorageThresholdDto}" />
  /// </returns>
  Task<Result<ItemsResponseDto<StorageThresholdDto>>> GetAll(GetAllStorageThresholdQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets a storage threshold by ID.
  /// </summary>
  /// <param name="query">The query to get the storage threshold by id</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="StorageThresholdDto" />
  /// </returns>
  Task<Result<StorageThresholdDto>> GetById(GetStorageThresholdByIdQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Deletes a <see cref="StorageThresholdDto" />
  /// </summary>
  /// <param name="command">The command to delete a storage threshold</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="DeleteResponseDto" />
  /// </returns>
  Task<Result<DeleteResponseDto>> Delete(DeleteStorageThresholdCommandDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets the detail page template of a <see cref="StorageThresholdDto" />
  /// </summary>
  /// <param name="query">The query to get the template</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="TemplateResponseDto{DataStorageThresholdDto}" />
  /// </returns>
  Task<Result<TemplateResponseDto<DataStorageThresholdDto>>> GetTemplate(GetStorageThresholdTemplateQueryDto query, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Deletes a <see cref="StorageThresholdDto" />
  /// </summary>
  /// <param name="command">The command to delete a storage threshold</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="DeleteResponseDto" />
  /// </returns>
  Task<Result<DeleteResponseDto>> DeleteByStockArticleIds(DeleteByStockArticleIdsQueryDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Deletes a list of<see cref="StorageThresholdDto" />
  /// </summary>
  /// <param name="command">The command to delete a storage threshold</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="DeleteResponseDto" />
  /// </returns>
  Task<Result<DeleteResponseDto>> DeleteItems(DeleteStorageThresholdsCommandDto command, CancellationToken cancellationToken = default);

  /// <summary>
  ///     Gets storage thresholds for a specific stock article
  /// </summary>
  /// <param name="query">The stock article</param>
  /// <param name="cancellationToken">Cancellation token</param>
  /// <returns>
  ///     <see cref="GetByStockArticleIdsResponseDto" />
  /// </returns>
  Task<Result<GetByStockArticleIdsResponseDto>> GetByStockArticleIds(GetByStockArticleIdsQueryDto query, CancellationToken cancellationToken = default);
}
