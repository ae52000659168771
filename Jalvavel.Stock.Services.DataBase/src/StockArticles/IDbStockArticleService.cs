/*
 * Declares the database contract for stock articles on top of the generic id-based entity and link
 * operations it inherits. It adds filtered reads, a usage lookup, rule-checked add and update,
 * lookup-or-create, per-article preparation and a threshold-oriented read. The prepare methods
 * take no database handle beyond the cancellation token; instead they take int-keyed dictionaries
 * of profiles, materials, treatments, paintings and products plus the usage map. A caller can load
 * these once for a batch and then prepare each article against them, getting back a PreparedEntity
 * wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase;
using Jalvavel.Stock.StockArticles;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Jalvavel.Stock.Services.DataBase.StockArticles.StockArticleLink;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// Both generic forms are listed, so entity-list members and link-returning members are all part of
/// this contract.
/// </summary>
public interface IDbStockArticleService : IDbIdDomainService<StockArticleEntity, StockArticleLink>, IDbIdDomainService<StockArticleLink>
{
    /// <summary>
    /// Every filter is nullable and defaults to null; ExpandLinks and AdditionalProperties are
    /// nested in StockArticleLink and reach this file through the using static directive.
    /// </summary>
    Task<Result<IReadOnlyList<StockArticleLink>>> GetAll(
        int? profileId = null,
        int? materialId = null,
        int? treatmentId = null,
        int? paintingId = null,
        int? productId = null,
        int? partId = null,
        int? companyId = null,
        ExpandLinks? expandLinks = null,
        AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Overload of the inherited GetById(int, CancellationToken), adding an optional company and
    /// the same expansion options as GetAll.
    /// </summary>
    Task<Result<StockArticleLink>> GetById(
        int stockArticleId,
        int? companyId = null,
        ExpandLinks? expandLinks = null,
        AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Keyed by stock article id; its return type matches the exisitingStockArticleIsUsed parameter
    /// of both prepare methods, so one call can serve a whole batch.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, StockArticleUsedType>>> GetIsUsed(IEnumerable<int> stockArticleIds, CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<StockArticleLink>>> AddWithRules(IEnumerable<StockArticleLink> stockArticleList, int companyId, CancellationToken cancellationToken = default);

    /// <summary>
    /// skipUpdateStockArticles has no default, so every caller must choose it explicitly, unlike
    /// the optional arguments elsewhere in this interface.
    /// </summary>
    Task<Result<IReadOnlyList<StockArticleLink>>> UpdateWithRules(IEnumerable<StockArticleLink> stockArticleList, int companyId, bool skipUpdateStockArticles, CancellationToken cancellationToken = default);

    /// <summary>
    /// Items are the IStockArticleToCreate type from Jalvavel.Stock.StockArticles, written fully
    /// qualified here.
    /// </summary>
    Task<Result<IReadOnlyList<StockArticleLink>>> GetStockArticleOrAdd(IEnumerable<Jalvavel.Stock.StockArticles.IStockArticleToCreate> stockArticleList, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a Result, so a rule failure for one article comes back as a value rather than
    /// through the list-level methods.
    /// </summary>
    Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticleEntityForAdd(Jalvavel.Stock.StockArticles.StockArticle stockArticleToPrepare,
        IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?> profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto> existingProfileList,
        IReadOnlyDictionary<int, MaterialDto> existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto> existingTreatmentList,
        IReadOnlyDictionary<int, PaintingDto> existingPaintingList,
        IReadOnlyDictionary<int, ProductDto> existingProductList,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Beyond the add variant, this takes the target id and existing entities; GetByIdsAsEntityList
    /// returns that same IReadOnlyList&lt;StockArticleEntity&gt; type.
    /// </summary>
    Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticleEntityForUpdate(Jalvavel.Stock.StockArticles.StockArticle stockArticleToPrepare,
        int id,
        IReadOnlyList<StockArticleEntity> existingStockArticleList,
        IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?> profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto> existingProfileList,
        IReadOnlyDictionary<int, MaterialDto> existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto> existingTreatmentList,
        IReadOnlyDictionary<int, PaintingDto> existingPaintingList,
        IReadOnlyDictionary<int, ProductDto> existingProductList,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The filter type comes from the storage threshold entities namespace, and the result maps an
    /// int key to StockArticleResults.ForStorageThreshold.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, StockArticleResults.ForStorageThreshold>>> GetForStorageThreshold(
        ZalneBex.Default.Entities.Stock.StorageThreshold.StorageThresholdFilter? filters = default,
       CancellationToken cancellationToken = default);
}
