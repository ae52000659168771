/*
 * Declares the database contract for storage thresholds, layered on the generic id-based entity
 * and link operations. It adds reads and deletes scoped by stock article ids and an optional
 * company, plus a per-article map of whether thresholds exist. The two prepare methods are
 * synchronous and receive companies, storages and locations as int-keyed dictionaries. Callers
 * therefore load those, and decide whether the stock article is a profile or a plate, before
 * preparing each threshold.
 */
using Microsoft.EntityFrameworkCore;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Storages.Dto;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.StorageThresholds;
using Jalvavel.Stock.Services.DataBase;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Jalvavel.Stock.StorageThresholds.StorageThresholdLink;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

/// <summary>
/// Both generic forms are listed, so entity-list members and link-returning members are all part of
/// this contract.
/// </summary>
public interface IDbStorageThresholdService : IDbIdDomainService<StorageThresholdEntity, StorageThresholdLink>, IDbIdDomainService<StorageThresholdLink>
{
    /// <summary>
    /// All filters are nullable and default to null; AdditionalProperties is nested in
    /// StorageThresholdLink, brought in through the using static directive.
    /// </summary>
    Task<Result<IReadOnlyList<StorageThresholdLink>>> GetAll(
        int? companyId = null,
        int? stockArticleId = null,
        int? storageId = null,
        int? locationId = null,
        AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Selection is by stock article rather than by threshold id; companyId stays optional.
    /// </summary>
    Task<Result<IReadOnlyList<StorageThresholdLink>>> GetByStockArticleIds(
        IEnumerable<int> stockArticleIds,
        int? companyId = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Unlike GetByIdsAsEntityList, this returns entities without a Result wrapper and takes no
    /// tracked flag.
    /// </summary>
    Task<IReadOnlyList<StorageThresholdEntity>> GetByStockArticleIdsAsEntityList(
        IEnumerable<int> stockArticleIds,
        int? companyId = null,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns Result&lt;int&gt;, the same shape as the inherited DeleteByIds.
    /// </summary>
    Task<Result<int>> DeleteByStockArticleIds(
        IEnumerable<int> stockArticleIds,
        int? companyId = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets stock article id with boolean value if stock article has threshold
    /// </summary>
    /// <param name="stockArticleFilters">
    /// Filter based on stock articles
    /// StorageId, LocationId and IsFifo filters are ignored, since stock article is by definition has no storage and no fifo
    /// </param>
    Task<Result<IReadOnlyDictionary<int, bool>>> GetHasThresholdsForStockArticle(
        int? companyId,
        StockArticleFilter? stockArticleFilters = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Not async, since it uses only the passed-in dictionaries; isStockArticleProfile and
    /// isStockArticlePlate must be worked out by the caller beforehand.
    /// </summary>
    Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityForAdd(
        Jalvavel.Stock.StorageThresholds.StorageThreshold storageThresholdToPrepare,
        IReadOnlyDictionary<int, CompanyDto> existingCompanyList,
        IReadOnlyDictionary<int, StorageDto> existingStorageList,
        IReadOnlyDictionary<int, LocationDto> existingLocationList,
        bool isStockArticleProfile,
        bool isStockArticlePlate);

    /// <summary>
    /// Adds the target id and existing entities to the add variant's inputs;
    /// GetByStockArticleIdsAsEntityList returns that same
    /// IReadOnlyList&lt;StorageThresholdEntity&gt; type.
    /// </summary>
    Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityForUpdate(Jalvavel.Stock.StorageThresholds.StorageThreshold storageThresholdToPrepare,
        int id,
        IReadOnlyList<StorageThresholdEntity> existingStorageThresholdList,
        IReadOnlyDictionary<int, CompanyDto> existingCompanyList,
        IReadOnlyDictionary<int, StorageDto> existingStorageList,
        IReadOnlyDictionary<int, LocationDto> existingLocationList,
        bool isStockArticleProfile,
        bool isStockArticlePlate);
}
