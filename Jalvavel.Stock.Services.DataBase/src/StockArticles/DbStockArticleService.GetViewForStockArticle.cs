/*
 * Gathers the extra data a stock article response can ask for, and holds small helpers for stock
 * article links and entities. GetViewForStockArticle turns the add flags into up to three optional
 * lookups: a joined view from the HTTP view service, a per-article "has thresholds" map, or the
 * full threshold list for the requested ids. Each lookup result is unwrapped through GetFromResult
 * with the same shared errors list. IsForStockArticle matches thresholds to links, LoadEntities
 * queries the repository with a filter, and ProcessLinks forwards links to ValidateAsync.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services;
using NormeLin.HttpServices.Views;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StorageThresholds;
using System.Linq.Expressions;
using Error = ObvaTec.Errors.Error;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService : BaseDbIdDomainService<
    IStockArticleRepository,
    StockArticleEntity,
    StockArticleLink>, IDbStockArticleService
{
    /// <summary>
    /// Each element of the returned tuple stays null when its step is skipped, so callers must
    /// check each one on its own.
    /// </summary>
    private async Task<(GetViewForStockArticleResponseDto? ViewForStockArticle, IReadOnlyDictionary<int, bool>? HasThresholdsDictionary, IReadOnlyList<StorageThresholdLink>? ThresholdList)> GetViewForStockArticle(
        bool addProfileName, bool addProfileIsPlate, bool addMaterialName, bool addTreatmentName,
        bool addPaintingName, bool addProductName, bool addProductFunctionalFamilyId, bool addProductFunctionalFamilyName, bool addValuationUnitName, bool addHasThresholds, bool expandThresholds,
        int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? companyId, List<int> staIdsToLoad, CancellationToken cancellationToken,
        List<Error> errors)
    {
        // Only the name and property flags trigger the view call; addHasThresholds and
        // expandThresholds do not. For example, a request with only addHasThresholds set makes no
        // view request.
        bool fetchView = addProfileName || addProfileIsPlate || addMaterialName || addTreatmentName ||
            addPaintingName || addProductName || addProductFunctionalFamilyId ||
            addProductFunctionalFamilyName || addValuationUnitName;

        GetViewForStockArticleResponseDto? viewForStockArticle = null;
        if(fetchView)
        {
            // WithProfile covers both profile name and plate, and WithProduct covers product name
            // and functional family id. Functional family name uses its own WithFunctionalFamily
            // flag.
            var getViewForStockArticleQueryDto = new GetViewForStockArticleQueryDto()
            {
                StockArticleId = stockArticleId, ProfileId = profileId, MaterialId = materialId,
                TreatmentId = treatmentId, PaintingId = paintingId, ProductId = productId, PartId = partId, WithProfile = addProfileName || addProfileIsPlate,
                WithMaterial = addMaterialName, WithTreatment = addTreatmentName, WithPainting = addPaintingName, WithProduct = addProductName || addProductFunctionalFamilyId,
                WithFunctionalFamily = addProductFunctionalFamilyName, WithValuationUnit = addValuationUnitName
            };
            var viewForStockArticleResult = await GetService<IViewHttpService>().GetViewForStockArticle(getViewForStockArticleQueryDto, cancellationToken);
            viewForStockArticle = GetFromResult(viewForStockArticleResult, errors);
        }

        IReadOnlyDictionary<int, bool>? hasThresholdsDictionary = null;
        // An empty staIdsToLoad skips this lookup, although the filter below is built from the
        // single ids and not from that list.
        if(addHasThresholds && !expandThresholds && staIdsToLoad.Count > 0) // when expandThresholds is true, this value is already in the list
        {
            // The filter repeats the view query's ids; companyId is passed separately to the
            // threshold service.
            var filterForThresholds = new StockArticleFilter()
            {
                StockArticleId = stockArticleId, ProfileId = profileId, MaterialId = materialId,
                TreatmentId = treatmentId, PaintingId = paintingId, ProductId = productId, PartId = partId
            };
            var hasThresholdsResult = await GetService<IDbStorageThresholdService>().GetHasThresholdsForStockArticle(
                companyId, filterForThresholds, cancellationToken);
            hasThresholdsDictionary = GetFromResult(hasThresholdsResult, errors);
        }

        IReadOnlyList<StorageThresholdLink>? thresholdList = null;
        // When both addHasThresholds and expandThresholds are set, only this branch runs, so the
        // dictionary in the tuple stays null.
        if(expandThresholds && staIdsToLoad.Count > 0)
        {
            var thresholdListResult = await GetService<IDbStorageThresholdService>().GetByStockArticleIds(staIdsToLoad,
                companyId, cancellationToken);
            thresholdList = GetFromResult(thresholdListResult, errors);
        }

        return (viewForStockArticle, hasThresholdsDictionary, thresholdList);
    }

    /// <summary>
    /// A threshold belongs to a link when its Data's StockArticleId equals the link's Id; a
    /// threshold without Data yields a null left side.
    /// </summary>
    private static bool IsForStockArticle(StorageThresholdLink threshold, StockArticleLink stockArticleLink)
        => threshold.Data?.StockArticleId == stockArticleLink.Id;

    private async Task<IReadOnlyList<StockArticleEntity>> LoadEntities(Expression<Func<StockArticleEntity, bool>> filter, CancellationToken cancellationToken)
    {
        // The filter is passed through unchanged; the other arguments stay fixed for every call.
        return await Repository.GetAll(false,
                filter,
                null,
                null,
                cancellationToken);
    }

    private async Task<Result> ProcessLinks(IReadOnlyList<StockArticleLink> list, int? profileId, int? materialId, int? treatmentId, int? paintingId,
        int? productId, int? partId, int? companyId, StockArticleLink.ExpandLinks? expandLinks, StockArticleLink.AdditionalProperties? additionalProperties,
        CancellationToken cancellationToken)
    {
        // Forwards all ids to ValidateAsync with null as the second argument; here
        // cancellationToken comes before companyId, matching that method's parameter order.
        return await ValidateAsync(list, null, profileId, materialId, treatmentId, paintingId, productId, partId,
            cancellationToken, companyId, expandLinks, additionalProperties);
    }
}
