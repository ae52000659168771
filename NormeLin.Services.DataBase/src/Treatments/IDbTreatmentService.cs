/*
 * Declares treatment data access on the shared id-based domain service. Reads take two independent
 * expand options, one for the treatment and one for its treatment-tooling links. Batch add and
 * update return expanded links and take a nullable company id used for lists. Entity preparation
 * from domain treatments runs synchronously, and a separate lookup serves stock articles.
 */
using Microsoft.EntityFrameworkCore.Storage;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData;
using NormeLin.Services.DataBase.TreatmentToolings;
using NormeLin.Treatments;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Stock.StockArticle;

namespace NormeLin.Services.DataBase.Treatments;

public interface IDbTreatmentService : IDbIdDomainService<TreatmentEntity, TreatmentLink>
{
    Task<Result<IReadOnlyList<TreatmentLink>>> GetAll(
        TreatmentLink.ExpandLinks? expandLinks = default,
        TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks = default,
        CancellationToken cancellationToken = default);

    Task<Result<TreatmentLink>> GetById(
        int id,
        TreatmentLink.ExpandLinks? expandLinks = default,
        TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks = default,
        CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<TreatmentLink>>> GetByIds(
        IEnumerable<int> ids,
        TreatmentLink.ExpandLinks? expandLinks = default,
        TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks = default,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The company id is nullable; both the results and any failure come back inside a single
    /// Result holding the list of links.
    /// </summary>
    Task<Result<IReadOnlyList<TreatmentLink>>> AddWithExpand(
        int? companyIdForLists,
        IEnumerable<TreatmentLink> treatmentList,
        CancellationToken cancellationToken = default);

    Task<Result<IReadOnlyList<TreatmentLink>>> UpdateWithExpand(
        int? companyIdForLists,
        IEnumerable<TreatmentLink> treatmentList,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlike the unit, vehicle and vehicle-class prepare methods, these are synchronous, take no
    /// cancellation token, and need a flag saying whether treatment tooling is present.
    /// </summary>
    Result<PreparedEntity<TreatmentEntity>> PrepareTreatmentEntityForAdd(
        Treatment treatmentToPrepare,
        bool hasTreatmentTooling);

    /// <summary>
    /// Besides the id, the caller must pass the existing treatment entities already loaded, since
    /// this method takes no token and returns no task.
    /// </summary>
    Result<PreparedEntity<TreatmentEntity>> PrepareTreatmentEntityForUpdate(
        Treatment treatmentToPrepare,
        int id,
        IReadOnlyList<TreatmentEntity> existingTreatmentList,
        bool hasTreatmentTooling);

    /// <summary>
    /// Filters are optional; the result maps int keys to one stock-article result each.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, TreatmentResults.ForStockArticle>>> GetForStockArticle(
        StockArticleFilter? filters = default,
        CancellationToken cancellationToken = default);
}
