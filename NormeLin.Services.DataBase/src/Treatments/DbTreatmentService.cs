/*
 * Treatment data service built on the generic id-domain base. The read methods pass the base
 * lookups a Validate callback that attaches tooling links to each result when the caller asks for
 * that expansion. Add and update both go through the base AddOrUpdate with opposite boolean flags,
 * while the two prepare methods wrap PrepareTreatmentEntity with add or update arguments.
 * DeleteByIds removes a treatment's tooling links before the treatments themselves, then saves
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.TreatmentToolings;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Stock.StockArticle;

using Data = NormeLin;

namespace NormeLin.Services.DataBase.Treatments;
public partial class DbTreatmentService: BaseDbIdDomainService<ITreatmentRepository, TreatmentEntity, TreatmentLink>, IDbTreatmentService {
    private readonly ILogger<DbTreatmentService> logger;
    private readonly IValidator<Data.Treatments.Treatment> treatmentValidator;

    /// <summary>
    /// Null logger or validator throws at construction; repository, mapper, unit of work and
    /// service provider are handed to the base.
    /// </summary>
    public DbTreatmentService(ILogger<DbTreatmentService> logger, IValidator<Data.Treatments.Treatment> treatmentValidator, ITreatmentRepository repository, IMapper mapper, IUnitOfWork unitOfWork, System.IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider) {
        this.logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        this.treatmentValidator = treatmentValidator ?? throw new System.ArgumentNullException(nameof(treatmentValidator));
    }

    /// <summary>
    /// Projects the repository rows into a dictionary keyed by stock article id. The result is
    /// always a success, even when empty.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, TreatmentResults.ForStockArticle>>>
        GetForStockArticle(StockArticleFilter? filters, CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(GetForStockArticle));

        var entityList = await
            this.Repository.GetForStockArticle(filters, cancellationToken);

        var treatmentForStockArticleDictionary = new Dictionary<int, TreatmentResults.ForStockArticle>();

        foreach (var e in entityList) {
            // Dictionary.Add throws if two rows share a StockArticleId, so the query must yield at
            // most one treatment per stock article.
            treatmentForStockArticleDictionary.Add(
                e.StockArticleId,
                new TreatmentResults.ForStockArticle(e.TreatmentName)
                );
        }
        
        return Result.Success(treatmentForStockArticleDictionary as IReadOnlyDictionary<int, TreatmentResults.ForStockArticle>);
    }
    
    public Result<PreparedEntity<TreatmentEntity>>
        PrepareTreatmentEntityForAdd(Data.Treatments.Treatment treatmentToPrepare, bool hasTreatmentTooling)
    {
        this.logger.LogTrace(nameof(PrepareTreatmentEntityForAdd));

        // Add has no existing entity, so it passes id 0 and a null existing-treatment list.
        return this.PrepareTreatmentEntity(
            treatmentToPrepare,
            isUpdate: false,
            0,
            null,
            hasTreatmentTooling
        );
    }
    
    public Result<PreparedEntity<TreatmentEntity>> PrepareTreatmentEntityForUpdate(Data.Treatments.Treatment treatmentToPrepare, int id, IReadOnlyList<TreatmentEntity> existingTreatmentList, bool hasTreatmentTooling)
    {
        this.logger.LogTrace(nameof(PrepareTreatmentEntityForUpdate));
        
        // Update passes the target id and the preloaded treatments so PrepareTreatmentEntity can
        // find the entity being changed.
        return this.PrepareTreatmentEntity(
            treatmentToPrepare,
            isUpdate: true,
            id,
            existingTreatmentList,
            hasTreatmentTooling
        );
    }

    public async Task<Result<IReadOnlyList<TreatmentLink>>>
        GetAll(TreatmentLink.ExpandLinks? expandLinks, TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks, CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(this.GetAll));

        // Validate runs as a callback on the loaded list, which is where tooling links are
        // attached when requested.
        return await this.GetAll(null, (list) => Validate(list, expandLinks, treatmentToolingExpandLinks, cancellationToken), false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<TreatmentLink>>>
        GetByIds(IEnumerable<int> ids, TreatmentLink.ExpandLinks? expandLinks, TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks, CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(this.GetByIds));

        return await this.GetByIds(ids, null, (treatmentList) => this.Validate(treatmentList, expandLinks, treatmentToolingExpandLinks, cancellationToken), false, cancellationToken);
    }

    public async Task<Result<TreatmentLink>> GetById(
        int id,
        TreatmentLink.ExpandLinks? expandLinks,
        TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks,
        CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(this.GetById));

        // The single treatment is wrapped in a one-item collection so the same list-based Validate
        // serves all three read paths.
        return await this.GetById(id, null, (treatment) => this.Validate([treatment], expandLinks, treatmentToolingExpandLinks, cancellationToken), false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<TreatmentLink>>>
        AddWithExpand(int? companyIdForLists, IEnumerable<TreatmentLink> treatmentList, CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(this.AddWithExpand));

        // The two flags passed here are the mirror image of those in UpdateWithExpand. That pair
        // alone is what separates add from update.
        return await this.AddOrUpdate(companyIdForLists, treatmentList, true, false, cancellationToken);
    }

    public async Task<Result<IReadOnlyList<TreatmentLink>>>
        UpdateWithExpand(int? companyIdForLists, IEnumerable<TreatmentLink> treatmentList, CancellationToken cancellationToken)
    {
        this.logger.LogTrace(nameof(this.UpdateWithExpand));

        return await this.AddOrUpdate(companyIdForLists, treatmentList, false, true, cancellationToken);
    }

    /// <summary>
    /// The treatments' delete by ids (the delete route's DeleteByIds; another version named it Remove): their tooling
    /// links go with them.
    /// </summary>
    public new async Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken) {
        this.logger.LogTrace(nameof(this.DeleteByIds));

        // A null or empty id list fails at once, before any query.
        if (!(ids?.Any() ?? false)) {
            return Result.Failure<int>(Error.InvalidResponse());
        }

        var treatmentToolingService = this.GetService<IDbTreatmentToolingService>();

        var existingTreatmentList = await
            this.GetByIdsAsEntityList(ids, false, cancellationToken);
        
        // The call fails only when none of the ids exist. If some are missing, only the found
        // treatments are deleted.
        if (existingTreatmentList is not { Count: > 0 }) {
            return Result.Failure<int>(BaseDbServiceError.EntitiesNotFound(ids.ToArray()));
        }

        // Links are fetched by the requested ids, not only by the ids that were found.
        var treatmentToolingList = await treatmentToolingService.GetByTreatmentIds(ids, cancellationToken);

        if (treatmentToolingList is { Count: > 0 }) {
            // Links are removed first so that none is left pointing at a deleted treatment when
            // the single save below commits.
            await treatmentToolingService.Remove(treatmentToolingList, false, cancellationToken);
        }
        
        await this.Remove(existingTreatmentList, false, cancellationToken);

        await this.UnitOfWork.SaveChangesAsync(cancellationToken);

        // The count covers the treatments actually found: ids {1, 2, 9} with 9 missing delete two
        // treatments and return 2.
        return Result.Success(existingTreatmentList.Count());
    }

    #region PRIVATE

    private async Task<Result>
        Validate(IReadOnlyList<TreatmentLink> treatmentList, TreatmentLink.ExpandLinks? expandLinks, TreatmentToolingLink.ExpandLinks? treatmentToolingExpandLinks, CancellationToken cancellationToken)
    {
        // With no expansion requested, whether null or 0, nothing extra is loaded and the list is
        // returned as is.
        if (!expandLinks.HasValue || expandLinks.Value == 0) {
            return Result.Success();
        }

        if (treatmentList is not { Count: > 0 } ) {
            return Result.Success();
        }

        var validations = new List<Error>();

        var hasExpandTreatmentTooling = expandLinks.HasValue && expandLinks.Value.HasFlag(TreatmentLink.ExpandLinks.TreatmentToolings);

        var trtIdsToLoad = new HashSet<int>();

        // Only positive ids are collected, and the HashSet removes duplicates before the link
        // query.
        foreach (var treatmentLink in treatmentList) { if (treatmentLink.Id is > 0) trtIdsToLoad.Add(treatmentLink.Id!.Value); }

        IReadOnlyList<TreatmentToolingLink>? treatmentToolingList = null;

        if(hasExpandTreatmentTooling) {
            var treatmentToolingServiceResult =
                await this.GetService<IDbTreatmentToolingService>().GetByTreatmentIds(trtIdsToLoad, treatmentToolingExpandLinks, cancellationToken);

            // GetFromResult receives the validations list, and any entries it adds there turn the
            // callback into a failure below.
            treatmentToolingList = GetFromResult(treatmentToolingServiceResult, validations);
        }
        
        var hasTreatmentToolingLoaded = treatmentToolingList is not null && treatmentToolingList.Any();

        foreach (var treatmentLink in treatmentList) {
            // Treatments without a positive id, and all treatments when no links were loaded, keep
            // their TreatmentToolings unchanged.
            if (hasExpandTreatmentTooling && hasTreatmentToolingLoaded && treatmentLink.Id is > 0) {
                var treatmentToolingForTreatmentList =
                    treatmentToolingList?.Where(t => t.Data?.TreatmentId == treatmentLink.Id)?.ToList();

                treatmentToolingForTreatmentList ??= [];

                // A treatment with no matching links gets null rather than an empty list.
                treatmentLink.TreatmentToolings = treatmentToolingForTreatmentList is not null &&
                                         treatmentToolingForTreatmentList.Count > 0
                                             ? treatmentToolingForTreatmentList
                                             : null;
            }
        }

        // Collected errors are returned together as one validation result instead of stopping at
        // the first one.
        if (validations.Count > 0) {
            return ValidationResult.WithErrors(validations.ToArray());
        }
        
        return Result.Success();
    }
    
    #endregion
}
