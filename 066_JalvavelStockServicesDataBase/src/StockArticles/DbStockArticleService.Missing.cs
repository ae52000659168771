using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StorageThresholds;
using Error = ObvaTec.Errors.Error;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// Routines and the query context that the service's pieces call and whose bodies did not come with the
/// commit; what the callers show (the fields, collecting the ids, loading the view) is written out.
/// </summary>
public partial class DbStockArticleService
{
    private Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticle(StockArticle stockArticleToPrepare,
        bool isUpdate, int id, IReadOnlyList<StockArticleEntity>? existingStockArticleList,
        IReadOnlyDictionary<int, StockArticleUsedType>? exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?>? profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto>? existingProfileList, IReadOnlyDictionary<int, MaterialDto>? existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto>? existingTreatmentList, IReadOnlyDictionary<int, PaintingDto>? existingPaintingList,
        IReadOnlyDictionary<int, ProductDto>? existingProductList, CancellationToken cancellationToken)
        => throw new NotSupportedException("DbStockArticleService.PrepareStockArticle: its body did not come with the commit");

    private Task<Result<IReadOnlyList<StockArticleLink>>> AddInternal(IEnumerable<StockArticleLink> stockArticleList, int companyId,
        bool isAddAllowed, bool isUpdateAllowed, bool isKeepAllowed, CancellationToken cancellationToken)
        => throw new NotSupportedException("DbStockArticleService.AddInternal: its body did not come with the commit");

    private Task<Result<IReadOnlyList<StockArticleLink>>> ImportDomainList(IEnumerable<StockArticleLink> stockArticleList, int companyId,
        bool isAddAllowed, bool isUpdateAllowed, bool skipUpdateStockArticles, CancellationToken cancellationToken)
        => throw new NotSupportedException("DbStockArticleService.ImportDomainList: its body did not come with the commit");

    private Task<Result> AddOrUpdateInternal(SingleItemList<StockArticleLink> stockArticleList, int? stockArticleId,
        int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? companyId,
        StockArticleLink.ExpandLinks? expandLinks, StockArticleLink.AdditionalProperties? additionalProperties,
        CancellationToken cancellationToken)
        => throw new NotSupportedException("DbStockArticleService.AddOrUpdateInternal: its body did not come with the commit");

    private Result<IReadOnlyList<StockArticleLink>> Filter(StockArticleLink.ExpandLinks? expandLinks)
        => throw new NotSupportedException("DbStockArticleService.Filter: its body did not come with the commit");

    /// <summary>
    /// What ValidateAsync fills and reads while it expands a list of links.
    /// </summary>
    private sealed class QueryContext
    {
        internal IReadOnlyList<StockArticleLink>? stockArticleList;
        internal int? stockArticleId, profileId, materialId, treatmentId, paintingId, productId, partId, companyId;
        internal DbStockArticleService Owner = null!;
        internal CancellationToken cancellationToken;
        internal List<Error> errors = null!;
        internal bool expandThresholds, addProfileName, addProfileIsPlate, addMaterialName, addTreatmentName, addPaintingName,
            addProductName, addProductFunctionalFamilyId, addProductFunctionalFamilyName, addValuationUnitName, addHasThresholds;
        internal HashSet<int> staIdsToLoad = null!;
        internal GetViewForStockArticleResponseDto? viewForStockArticle;
        internal IReadOnlyDictionary<int, bool>? hasThresholdsDictionary;
        internal IReadOnlyList<StorageThresholdLink>? thresholdList;
        internal bool hasHasThresholds, hasThresholds;

        internal void CollectIdsFromStockArticleList()
        {
            foreach (var stockArticle in stockArticleList!)
                if (stockArticle.Id > 0)
                    staIdsToLoad.Add(stockArticle.Id.Value);
        }

        internal async Task ApplyIds()
        {
            (viewForStockArticle, hasThresholdsDictionary, thresholdList) = await Owner.GetViewForStockArticle(
                addProfileName, addProfileIsPlate, addMaterialName, addTreatmentName, addPaintingName, addProductName,
                addProductFunctionalFamilyId, addProductFunctionalFamilyName, addValuationUnitName, addHasThresholds,
                expandThresholds, stockArticleId, profileId, materialId, treatmentId, paintingId, productId, partId, companyId,
                staIdsToLoad.ToList(), cancellationToken, errors);
        }

        internal void LoadProfileInfo(StockArticleLink stockArticle) => throw Missing(nameof(LoadProfileInfo));
        internal void LoadMaterialName(StockArticleLink stockArticle) => throw Missing(nameof(LoadMaterialName));
        internal void LoadTreatmentName(StockArticleLink stockArticle) => throw Missing(nameof(LoadTreatmentName));
        internal void LoadPaintingName(StockArticleLink stockArticle) => throw Missing(nameof(LoadPaintingName));
        internal void LoadProductInfo(StockArticleLink stockArticle) => throw Missing(nameof(LoadProductInfo));
        internal void LoadProductFunctionalFamilyName(StockArticleLink stockArticle) => throw Missing(nameof(LoadProductFunctionalFamilyName));
        internal void LoadValuationUnitName(StockArticleLink stockArticle) => throw Missing(nameof(LoadValuationUnitName));
        internal void ApplyHasThreshold(StockArticleLink stockArticle) => throw Missing(nameof(ApplyHasThreshold));

        private static NotSupportedException Missing(string name)
            => new($"DbStockArticleService.QueryContext.{name}: its body did not come with the commit");
    }
}

/// <summary>
/// A read-only list of exactly one item, so that a single link goes the way of a batch.
/// </summary>
public sealed class SingleItemList<T>(T item) : IReadOnlyList<T>
{
    public T this[int index] => index == 0 ? item : throw new ArgumentOutOfRangeException(nameof(index));
    public int Count => 1;
    public IEnumerator<T> GetEnumerator() { yield return item; }
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}
