/*
 * Resolves a batch of requested stock articles to existing database rows, and creates any that are
 * missing. Items that already carry a positive StockArticleId are left alone. For the rest,
 * profile ids are first translated through the profile HTTP service, then a key is built for each
 * item and looked up in bulk through the repository. Matches are written back into the input
 * objects. Items still without an id become one Add link per distinct key, which is passed to
 * AddWithRules. ValidateAndPrepareEntityAsync is the rule hook that forwards an article and its
 * reference dictionaries to PrepareStockArticle.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Services.Database;
using FluentValidation;
using AutoMapper;
using GarteVia.Core.Messaging;
using GarteVia.Core.Extensions.Data;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using NormeLin.HttpServices.Profiles;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.StockArticles;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetProfileIdForStock;
using NormeLin.HttpServices.Treatments.Dto;
using ZalneBex.Default.Entities.Stock.StorageThreshold;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// Domain service for managing stock articles.
/// </summary>
public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService
{
    /// <summary>
    /// The input objects are mutated: ProfileId may be replaced and StockArticleId filled in.
    /// Callers can therefore read the resolved ids from the items they passed in, beyond what the
    /// returned result holds.
    /// </summary>
    public async Task<Result<IReadOnlyList<StockArticleLink>>> GetStockArticleOrAdd(IEnumerable<IStockArticleToCreate>? stockArticleList, CancellationToken cancellationToken)
    {
        // Validation de l'entr贸e
        if (stockArticleList is null)
        {
            return Result.Failure<IReadOnlyList<StockArticleLink>>(BaseDbServiceError.ArgumentNullError(nameof(stockArticleList),
                nameof(GetStockArticleOrAdd)));
        }

        // Empty input returns an empty success without calling the profile service or the
        // repository.
        if (!stockArticleList.Any())
        {
            return Result.Success((IReadOnlyList<StockArticleLink>)Array.Empty<StockArticleLink>());
        }

        // Identify StockArticleIds...
        var profileIdList = new HashSet<int>();
        // A single item with invalid ids fails the whole batch here, before any remote call or
        // mutation takes place.
        foreach (var stockArticle in stockArticleList)
        {
            if (!stockArticle.AreStockArticleIdsValid())
            {
                return Result.Failure<IReadOnlyList<StockArticleLink>>(MissingIdsToGetStockArticle());
            }

            // If it's a profile, we need to get the id
            if(stockArticle.IdentifyStockArticleSource().IsValid)
            {
                // A HashSet is used so that several items sharing a profile produce a single id in
                // the service query.
                profileIdList.Add(stockArticle.ProfileId!.Value);    
            }
        }

        // If we have profileIds, we need to get the id
        if (profileIdList.Count > 0)
        {
            var profileIdForStockResult = await GetService<IProfileHttpService>()
                .GetProfileIdForStock(new GetProfileIdForStockQueryDto { ProfileIds = profileIdList }, cancellationToken);
            // The profile service error is propagated in this method's result type, and nothing
            // further is looked up or created.
            if (!profileIdForStockResult.IsSuccess)
            {
                return profileIdForStockResult.ToResult(profile => (IReadOnlyList<StockArticleLink>)Array.Empty<StockArticleLink>());
            }

            var profileIdForStockDictionary = profileIdForStockResult.Value!.ProfileIdDictionary;
            foreach (var stockArticle in stockArticleList)
            {
                // If the stockArticleId is not defined, we need to get the id from the profileId
                if ((stockArticle.StockArticleId ?? 0) <= 0 && stockArticle.ProfileId > 0)
                {
                    // ProfileId is overwritten in place with the id the service returns for stock,
                    // or null when the profile is absent from the dictionary. Only items without a
                    // positive StockArticleId are changed, so the key built later uses the
                    // translated value. For example, ProfileId 12 mapped to 40 becomes 40.
                    stockArticle.ProfileId = profileIdForStockDictionary is not null
                        && profileIdForStockDictionary.TryGetValue(stockArticle.ProfileId.Value, out var profileStockId)
                            ? profileStockId : null;
                }
            }
        }

        // Gather unique keys needed to find existing StockArticles
        var keysToFind = new HashSet<string>();
        foreach (var stockArticle in stockArticleList)
        {
            // Items that already have a positive id need no lookup, so they contribute no key.
            if ((stockArticle.StockArticleId ?? 0) <= 0)
            {
                keysToFind.Add(StockArticle.GetKey(stockArticle));
            }
        }

        // Initialize result dictionary
        var stockArticleLinkResultDictionary = new Dictionary<string, StockArticleLink>();

        // When every item already had an id, the dictionary stays empty and the method ends with
        // an empty success.
        if (keysToFind.Count > 0)
        {
            // 2. Bulk fetch existing StockArticles
            var existingStockKeys = await Repository.GetByKeys(keysToFind, cancellationToken);

            // 3. Build list for new StockArticles
            foreach (var stockArticle in stockArticleList)
            {
                var key = StockArticle.GetKey(stockArticle);
                if ((stockArticle.StockArticleId ?? 0) <= 0)
                {
                    // An item found in the repository gets its id written back. An item not found
                    // gets null, which marks it for creation in the check below.
                    stockArticle.StockArticleId = existingStockKeys.TryGetValue(key, out var stockArticleId) ? stockArticleId : null;
                }

                // Keying the dictionary by article key collapses duplicates. For example, two
                // inputs that both translate to profile 40 with the same other ids yield one Add
                // link. Only one row is created, and neither input receives an id here.
                if ((stockArticle.StockArticleId ?? 0) <= 0 && !stockArticleLinkResultDictionary.ContainsKey(key))
                {
                    // Create new StockArticle
                    var stockArticleToCreate = new StockArticle
                    {
                        ProfileId = stockArticle.ProfileId,
                        MaterialId = stockArticle.MaterialId,
                        TreatmentId = stockArticle.TreatmentId,
                        PaintingId = stockArticle.PaintingId,
                        ProductId = stockArticle.ProductId,
                        PartId = stockArticle.PartId,
                        ValuationUnitId = stockArticle.NewStockArticleValuationUnitId,
                        ExternalKey = stockArticle.NewStockArticleExternalKey
                    };

                    // Id is null because the row does not exist yet. DomainAction.Add tells
                    // AddWithRules to insert Data.
                    stockArticleLinkResultDictionary.Add(key, new StockArticleLink
                    {
                        Action = DomainAction.Add,  // Create new stockArticle
                        Id = null, // As soon as no Id with an Id we will create it
                        Data = stockArticleToCreate
                    });
                }
            }
        }

        // Add new StockArticles
        if (stockArticleLinkResultDictionary.Count > 0)
        {
            // Only the new links are sent. Items matched to existing rows are reported solely
            // through their updated StockArticleId.
            var stockArticleResult = await AddWithRules(stockArticleLinkResultDictionary.Values, 0, cancellationToken);
            return stockArticleResult;
        }

        // All done
        return Result.Success((IReadOnlyList<StockArticleLink>)Array.Empty<StockArticleLink>());
    }
    
    // DB Rules
    
    /// <inheritdoc />
    protected async Task<Result<PreparedEntity<StockArticleEntity>?>> ValidateAndPrepareEntityAsync(
        StockArticle stockArticleToPrepare,
        bool isUpdate,
        int id,
        IReadOnlyList<StockArticleEntity>? existingStockArticleList,
        IReadOnlyDictionary<int, StockArticleUsedType>? exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?>? profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto>? existingProfileList,
        IReadOnlyDictionary<int, MaterialDto>? existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto>? existingTreatmentList,
        IReadOnlyDictionary<int, PaintingDto>? existingPaintingList,
        IReadOnlyDictionary<int, ProductDto>? existingProductList,
        CancellationToken cancellationToken = default)
    {
        // Delegates to PrepareStockArticle, passing along the reference data
        // dictionaries received here.
        logger.LogTrace("ValidateAndPrepareEntityAsync");
        
        // 2. Prepare StockArticle
        var preparedStockArticleResult = await PrepareStockArticle(
            stockArticleToPrepare,
            isUpdate,
            id,
            existingStockArticleList,
            exisitingStockArticleIsUsed,
            profileIdForStockDictionary,
            existingProfileList,
            existingMaterialList,
            existingTreatmentList,
            existingPaintingList,
            existingProductList,
            cancellationToken);

        // All done
        return preparedStockArticleResult;
    }
}
