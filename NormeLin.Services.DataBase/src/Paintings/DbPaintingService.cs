/*
 * Reads, prepares and deletes painting records together with their links to toolings, on top of a
 * generic id-based domain service. The read methods hand the base class a callback,
 * GetForExpandLinks, which on request attaches to each painting its tooling links, fetched in one
 * batch from the painting-tooling service. Writes run in stages: PrepareLists loads the existing
 * paintings, their tooling links and toolings; PrepareSubitems works out which links to add or
 * remove for one painting; AddPreparedEntities stages all lists and saves once. Deletion removes
 * tooling links before their paintings. Other services are resolved through GetService where they
 * are used.
 */
using AutoMapper;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib;
using NormeLin.Lib.Enums;
using NormeLin.Paintings;
using NormeLin.PaintingToolings;
using NormeLin.Services.DataBase.PaintingToolings;
using NormeLin.Services.DataBase.Suppliers;
using NormeLin.Services.DataBase.Toolings;
using ObvaTec.Errors;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.PaintingTooling;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static NormeLin.Services.DataBase.Paintings.PaintingResults;
using ValidationResult = GarteVia.Core.Messaging.ValidationResult;

namespace NormeLin.Services.DataBase.Paintings
{
    public partial class DbPaintingService : BaseDbIdDomainService<
        IPaintingRepository
        , PaintingEntity
        , PaintingLink>
    , IDbPaintingService
    {
        private readonly ILogger<DbPaintingService> _logger;

        /// <summary>
        /// Validator for incoming Painting objects, presumably used by the preparation code in the
        /// other part of this partial class.
        /// </summary>
        private readonly IValidator<Painting> _paintingValidator;
        public DbPaintingService(
            ILogger<DbPaintingService> logger,
            IValidator<Painting> paintingValidator,
            IPaintingRepository repository,
            IMapper mapper,
            IUnitOfWork unitOfWork,
            IServiceProvider serviceProvider
        ) : base(repository, mapper, unitOfWork, serviceProvider)
        {
            // Missing logger or validator fails at construction time; the remaining dependencies
            // are passed to the base class unchecked here.
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _paintingValidator = paintingValidator ?? throw new ArgumentNullException(nameof(paintingValidator));
        }

        /// <summary>
        /// Post-load callback for the read methods: fills PaintingToolings on the already loaded
        /// links in place, and reports lookup errors through its result rather than by throwing.
        /// </summary>
        private async Task<Result> GetForExpandLinks(IReadOnlyList<PaintingLink> paintingList,
            PaintingLink.ExpandLinks? expandLinks,
            PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks,
            CancellationToken cancellationToken)
        {
            // Nothing to expand, or nothing to expand into, is a success with no service call at
            // all.
            if (!expandLinks.HasValue || expandLinks == PaintingLink.ExpandLinks.None || paintingList == null || paintingList.Count == 0)
                return Result.Success();

            List<Error> errorList = [];
            if (expandLinks.Value.HasFlag(PaintingLink.ExpandLinks.PaintingToolings))
            {
                // A set, so a painting listed twice is only queried once; ids that are null or not
                // positive are skipped, as unsaved paintings cannot have links yet.
                HashSet<int> trtIds = [];
                foreach (var paintingLink in paintingList)
                {
                    if (paintingLink.Id is > 0)
                    {
                        trtIds.Add(paintingLink.Id!.Value);
                    }
                }

                // One batch call for all paintings instead of one per painting; the tooling expand
                // flags are forwarded so the linked items can be expanded in turn.
                Result<IReadOnlyList<PaintingToolingLink>> paintingToolingAccessResult =
                    await GetService<IDbPaintingToolingService>()
                        .GetByPaintingIds(trtIds, paintingToolingExpandLinks, cancellationToken);
                // errorList is passed to GetFromResult, and whatever errors end up in it decide
                // the final result.
                IReadOnlyList<PaintingToolingLink>? paintingToolingList =
                    GetFromResult(paintingToolingAccessResult, errorList);

                // When the lookup returns no links (or none at all), PaintingToolings is left as
                // it was on every painting rather than being cleared.
                bool hasPaintingTolingAuthorization = paintingToolingList != null && paintingToolingList.Any();
                foreach (var paintingLink in paintingList)
                {
                    // Example: paintings 3 and 5 with links only for painting 3 give painting 3
                    // its list and painting 5 a null.
                    if (hasPaintingTolingAuthorization && paintingLink.Id > 0)
                    {
                        var paintingToolingListForPainting = paintingToolingList!
                            .Where(t => t.Data?.PaintingId == paintingLink.Id)
                            .ToList();

                        // An empty match is stored as null, not as an empty list, so callers see
                        // "no toolings" as a missing collection.
                        paintingLink.PaintingToolings = paintingToolingListForPainting.Count > 0 ? paintingToolingListForPainting : null;
                    }
                }
            }

            // Paintings already filled in keep their links even when errors are reported.
            return errorList.Count > 0 ? ValidationResult.WithErrors([.. errorList])
                : Result.Success();
        }

        public Result<PreparedEntity<PaintingEntity>> PreparePaintingEntityForAdd(
            Painting paintingToPrepare,
            bool hasPaintingTooling, bool isSubcontractingEnabled
        )
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.PreparePaintingEntityForAdd() called.");
            // Add path: passes false, id 0 and no existing painting list to the shared preparation
            // method.
            return PreparePaintingEntity(paintingToPrepare, false, 0, null, hasPaintingTooling, isSubcontractingEnabled);
        }

        public Result<PreparedEntity<PaintingEntity>> PreparePaintingEntityForUpdate(
            Painting paintingToPrepare, int id,
            IReadOnlyList<PaintingEntity> existingPaintingList, bool hasPaintingTooling, bool isSubcontractingEnabled)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.PreparePaintingEntityForUpdate() called.");
            // Update path: same shared method with true, the target id and the paintings loaded
            // beforehand, for example by PrepareLists.
            return PreparePaintingEntity(paintingToPrepare, true, id, existingPaintingList, hasPaintingTooling, isSubcontractingEnabled);
        }

        /// <summary>
        /// Loads what a batch save needs to compare against. Each passed-in list is returned
        /// unchanged unless its matching id set causes a reload. tolIdsToLoad is mutated: tooling
        /// ids found on existing links are merged into the caller's set.
        /// </summary>
        private async Task<(IReadOnlyList<PaintingEntity>? ExistingPaintingList,
            IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>? ExistingPaintingToolingDictionary,
            IReadOnlyList<ToolingEntity>? ExistingToolingList,
            bool HasPaintingTooling)> PrepareLists(
            HashSet<int> trtIdsToLoad,
            HashSet<int> tolIdsToLoad,
            IReadOnlyList<PaintingEntity>? existingPaintingList,
            IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>? existingPaintingToolingDictionary,
            IReadOnlyList<ToolingEntity>? existingToolingList,
            CancellationToken cancellationToken)
        {
            // Only when existing paintings are named are they and their tooling links reloaded;
            // for pure adds the caller's values pass through.
            if (trtIdsToLoad.Count > 0)
            {
                existingPaintingList =
                    await GetByIdsAsEntityList(trtIdsToLoad, false,
                        cancellationToken);

                existingPaintingToolingDictionary =
                       await GetService<IDbPaintingToolingService>().GetByPaintingIdsAsDictionary(trtIdsToLoad, cancellationToken);

                // Flattens every painting's links into their tooling ids, so toolings that are
                // already linked are loaded too and can be compared with the requested ones.
                int[]? toolingIds = existingPaintingToolingDictionary?
                    .SelectMany((suto) =>
                    {
                        IReadOnlyList<PaintingToolingEntity> whatever = suto.Value;
                        return whatever.Select(tol => tol.ToolingId);
                    }).ToArray();
                if (toolingIds != null)
                {
                    if (toolingIds.Any())
                    {
                        tolIdsToLoad.UnionWith(toolingIds);
                    }
                }
            }

            // Toolings are loaded after the merge above, so the set covers both requested and
            // already linked toolings.
            IDbToolingService toolingService = GetService<IDbToolingService>();
            if (tolIdsToLoad.Count > 0)
            {
                existingToolingList =
                    await toolingService.GetByIdsAsEntityList(tolIdsToLoad, false,
                        cancellationToken);
            }

            // Asks whether toolings exist for the Painting correlation at all; the null first
            // argument is passed as is.
            Result<bool> hasToolingAccessResult =
                await toolingService.GetHasToolingForCorrelation(null, ToolingCorrelation.Painting,
                    cancellationToken);
            // A failed check counts as "no painting tooling" and is only logged, so the save goes
            // on without tooling links instead of failing.
            bool hasPaintingTooling = hasToolingAccessResult.IsSuccess && hasToolingAccessResult.Value;
            if (!hasToolingAccessResult.IsSuccess)
                _logger.LogWarning("Tooling availability check failed: {Error}", hasToolingAccessResult.Error.Message);

            return (existingPaintingList, existingPaintingToolingDictionary, existingToolingList, hasPaintingTooling);
        }

        /// <summary>
        /// Works out the tooling links to add or remove for one painting and appends them to the
        /// shared lists. Problems are reported only through validations; when that list is null
        /// they are dropped silently.
        /// </summary>
        private void PrepareSubitems(
            PaintingEntity paintingToSave,
            PaintingLink paintingLink,
            bool hasPaintingTooling,
            IReadOnlyDictionary<int, IReadOnlyList<PaintingToolingEntity>>? existingPaintingToolingDictionary,
            IReadOnlyList<ToolingEntity>? existingToolingList,
            int? companyIdForLists,
            List<PaintingToolingEntity> paintingToolingToAddList,
            List<PaintingToolingEntity> paintingToolingToRemoveList,
            List<ValidationFailure>? validations)
        {
            // Without painting toolings, requested tooling ids are rejected, and a painting with
            // none requested passes with no link changes.
            if (!hasPaintingTooling)
            {
                if (paintingLink.ToolingIds != null && paintingLink.ToolingIds.Any())
                {
                    validations?.Add(new ValidationFailure(nameof(PaintingLink.ToolingIds), "No existen herramientas para tratamiento made in abtetitos"));
                }
                return;
            }

            // One tooling of any other correlation than Painting rejects the whole painting and
            // stops before any link is prepared.
            if (existingToolingList?.Any(tol => tol.ToolingCorrelation != ToolingCorrelationEntity.Painting) == true)
            {
                validations?.Add(new ValidationFailure(nameof(PaintingLink.ToolingIds), "No existen herramientas para mecanizado."));
                return;
            }

            // Current links are looked up only for an Update; for any other action null is passed
            // as the existing list.
            IReadOnlyList<PaintingToolingEntity>? paintingToolingList = null;
            if (existingPaintingToolingDictionary != null && paintingLink.Action is DomainAction.Update)
                existingPaintingToolingDictionary.TryGetValue(paintingToSave.Id, out paintingToolingList);

            // The lambdas tell the generic helper how to read a link's tooling id and a tooling's
            // company, and how to build a new link. The new link refers to the painting object
            // itself rather than to a numeric id.
            var entityListsResult = DbSupplierService.PrepareSubitem(paintingToSave, paintingLink.ToolingIds,
                                paintingLink.Action, paintingToolingList, existingToolingList,
                                (PaintingToolingEntity paintingTooling) => paintingTooling.ToolingId, companyIdForLists,
                                (tooling) => tooling.CompanyId, (toSave, toolingId) =>
                                    new PaintingToolingEntity
                                    {
                                        Painting = toSave,
                                        ToolingId = toolingId
                                    }, validations);

            // Item1 holds links to add and Item2 links to remove; empty lists are not appended.
            if (entityListsResult.IsSuccess)
            {
                if (entityListsResult.Value.Item1.Count > 0)
                    paintingToolingToAddList.AddRange(entityListsResult.Value.Item1);

                if (entityListsResult.Value.Item2.Count > 0)
                    paintingToolingToRemoveList.AddRange(entityListsResult.Value.Item2);
            }
            else
            {
                // A helper failure becomes a single validation entry on PaintingToolings.
                validations?.Add(new ValidationFailure(nameof(PaintingLink.PaintingToolings), entityListsResult.Error.Message));
            }
        }

        /// <summary>
        /// Order is paintings first (adds, then updates), then link adds and removes, and a single
        /// SaveChangesAsync only after every list has been staged.
        /// </summary>
        private async Task AddPreparedEntities(
            List<PaintingEntity> paintingToAddList,
            List<PaintingEntity> paintingToUpdateList,
            List<PaintingToolingEntity> paintingToolingToAddList,
            List<PaintingToolingEntity> paintingToolingToRemoveList,
            CancellationToken cancellationToken)
        {
            await Repository.Add(paintingToAddList, cancellationToken);
            await Repository.Update(paintingToUpdateList, cancellationToken);

            await GetService<IDbPaintingToolingService>().AddPrepared(paintingToolingToAddList, cancellationToken);
            await GetService<IDbPaintingToolingService>().Remove(paintingToolingToRemoveList, false, cancellationToken);

            await UnitOfWork.SaveChangesAsync(cancellationToken);
        }

        public async Task<Result<PaintingLink>> GetById(int id,
            PaintingLink.ExpandLinks? expandLinks,
            PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks,
            CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.GetByIdAsync() called.");
            // The single loaded link is wrapped in a one-element list so the batch expansion code
            // can be reused.
            return await GetById(id, null,
                async paintingLink => await GetForExpandLinks([paintingLink], expandLinks, paintingToolingExpandLinks, cancellationToken),
                false, cancellationToken);
        }

        public async Task<Result<int>> Delete(int id, CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)} Delete({id}) called.");
            // Calls this class's DeleteByIds, so the painting's tooling links are removed too.
            var result = await DeleteByIds(new List<int> { id }, cancellationToken);
            // Every failure collapses to NotFound. Example: id 7 does not exist, DeleteByIds finds
            // no painting and returns InvalidResponse, and this reports entity 7 as not found.
            return result.IsSuccess && result.Value > 0 ? Result.Success(1)
                : Result.NotFound<int>(BaseDbServiceError.EntityNotFound(id));
        }

        public async Task<Result<IReadOnlyList<PaintingLink>>> GetByIds(IEnumerable<int> ids,
            PaintingLink.ExpandLinks? expandLinks,
            PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks,
            CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.GetByIdsAsync() called.");
            // Same expansion callback as GetById, applied once to the whole loaded list.
            return await GetByIds(ids, null, async paintingList =>
                await GetForExpandLinks(paintingList, expandLinks, paintingToolingExpandLinks, cancellationToken),
                false, cancellationToken);
        }

        public async Task<Result<IReadOnlyList<PaintingLink>>> GetAll(
            PaintingLink.ExpandLinks? expandLinks,
            PaintingToolingLink.ExpandLinks? paintingToolingExpandLinks,
            CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.GetAll() called.");
            return await GetAll(null, async paintingList =>
                await GetForExpandLinks(paintingList, expandLinks, paintingToolingExpandLinks, cancellationToken),
                false, cancellationToken);
        }

        /// <summary>
        /// Hides the base DeleteByIds so that tooling links are removed before their paintings.
        /// </summary>
        public new async Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.DeleteByIds() called.");

            // A null or empty id list fails with InvalidResponse instead of deleting nothing. ids
            // is enumerated more than once below, so a lazy sequence is evaluated again each time.
            if (ids is not null && ids.Any())
            {
                var existingPaintingList = await GetByIdsAsEntityList(ids, false, cancellationToken);
                if (existingPaintingList?.Count > 0)
                {
                    IDbPaintingToolingService paintingToolingService = GetService<IDbPaintingToolingService>();
                    // Link entities are removed before the paintings they point to are removed.
                    var existingPaintingToolingList =
                        await paintingToolingService.GetByPaintingIds(ids, cancellationToken);
                    if (existingPaintingToolingList != null && existingPaintingToolingList.Count > 0)
                    {
                        await paintingToolingService.Remove(existingPaintingToolingList, false, cancellationToken);
                    }

                    await Repository.Remove(existingPaintingList, cancellationToken);

                    // One save covers both link and painting removals.
                    await UnitOfWork.SaveChangesAsync(cancellationToken);

                    // The count is of paintings found, not ids requested. Example: ids {1, 2, 99}
                    // with 99 absent deletes and returns 2.
                    return Result.Success(existingPaintingList!.Count);
                }
                else
                    return Result.Failure<int>(Error.InvalidResponse());
            }
            else
                return Result.Failure<int>(Error.InvalidResponse());
        }

        /// <summary>
        /// Maps repository rows to a lookup from stock article id to painting name; an empty query
        /// yields an empty dictionary, still a success.
        /// </summary>
        public async Task<Result<IReadOnlyDictionary<int, ForStockArticle>>> GetForStockArticle(
              StockArticleFilter? filters, CancellationToken cancellationToken)
        {
            _logger.LogTrace($"{nameof(DbPaintingService)}.GetForArticlePaintingName() called.");
            var result = await Repository.GetForStockArticle(filters, cancellationToken);
            Dictionary<int, ForStockArticle> dictionary = [];
            foreach (var forStockArticle in result)
            {
                // Add throws on a repeated StockArticleId, so each stock article must appear in at
                // most one row.
                dictionary.Add(forStockArticle.StockArticleId, new ForStockArticle(forStockArticle.PaintingName));
            }
            return Result.Success((IReadOnlyDictionary<int, ForStockArticle>)dictionary);
        }
    }
}
