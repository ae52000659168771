using NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;
using Jalvavel.Stock.StorageThresholds;
using Error = ObvaTec.Errors.Error;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService
{
    /// <summary>
    /// What ValidateAsync fills and reads while it expands a list of links: the ids to load, the view of the
    /// articles (keyed by article id) with the names asked for, and the thresholds or the has-thresholds flags.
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

        internal void LoadProfileInfo(StockArticleLink stockArticle)
        {
            // An article without a profile gets neither the profile name nor the plate flag.
            if (!(stockArticle.Data?.ProfileId > 0))
                return;

            if (addProfileName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.ProfileName, StockArticleLink.AdditionalProperties.ProfileName);
            if (addProfileIsPlate)
                LoadViewValue<bool>(stockArticle, GetViewForStockArticleValueDto.ProfileIsPlate, StockArticleLink.AdditionalProperties.ProfileIsPlate);
        }

        internal void LoadMaterialName(StockArticleLink stockArticle)
        {
            if (stockArticle.Data?.MaterialId > 0 && addMaterialName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.MaterialName, StockArticleLink.AdditionalProperties.MaterialName);
        }

        internal void LoadTreatmentName(StockArticleLink stockArticle)
        {
            if (stockArticle.Data?.TreatmentId > 0 && addTreatmentName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.TreatmentName, StockArticleLink.AdditionalProperties.TreatmentName);
        }

        internal void LoadPaintingName(StockArticleLink stockArticle)
        {
            if (stockArticle.Data?.PaintingId > 0 && addPaintingName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.PaintingName, StockArticleLink.AdditionalProperties.PaintingName);
        }

        internal void LoadProductInfo(StockArticleLink stockArticle)
        {
            if (!(stockArticle.Data?.ProductId > 0))
                return;

            if (addProductName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.ProductName, StockArticleLink.AdditionalProperties.ProductName);
            if (addProductFunctionalFamilyId)
                LoadViewValue<int>(stockArticle, GetViewForStockArticleValueDto.ProductFunctionalFamilyId, StockArticleLink.AdditionalProperties.ProductFunctionalFamilyId);
        }

        internal void LoadProductFunctionalFamilyName(StockArticleLink stockArticle)
        {
            if (stockArticle.Data?.ProductId > 0 && addProductFunctionalFamilyName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.ProductFunctionalFamilyName, StockArticleLink.AdditionalProperties.ProductFunctionalFamilyName);
        }

        internal void LoadValuationUnitName(StockArticleLink stockArticle)
        {
            if (stockArticle.Data?.ValuationUnitId > 0 && addValuationUnitName)
                LoadViewValue<string>(stockArticle, GetViewForStockArticleValueDto.ValuationUnitName, StockArticleLink.AdditionalProperties.ValuationUnitName);
        }

        /// <summary>
        /// Expanded thresholds are the article's own from the loaded list, which also tells whether it has any;
        /// without the expansion the flag comes from the has-thresholds lookup.
        /// </summary>
        internal void ApplyHasThreshold(StockArticleLink stockArticle)
        {
            if (expandThresholds)
                stockArticle.Thresholds = thresholdList?.Where(threshold => IsForStockArticle(threshold, stockArticle)).ToList()
                    ?? new List<StorageThresholdLink>();

            if (!addHasThresholds || !(stockArticle.Id > 0))
                return;

            if (expandThresholds)
                stockArticle.SetAdditionalProperty(StockArticleLink.AdditionalProperties.HasThresholds,
                    hasThresholds && thresholdList!.Any(threshold => IsForStockArticle(threshold, stockArticle)));
            else if (hasHasThresholds)
                stockArticle.SetAdditionalProperty(StockArticleLink.AdditionalProperties.HasThresholds,
                    hasThresholdsDictionary!.TryGetValue(stockArticle.Id.Value, out var hasThreshold) && hasThreshold);
        }

        /// <summary>
        /// Reads one value of the article from the view and stores it as the additional property. A missing view
        /// (its call failed, and the error is already listed) or an article without an id skips quietly; a value
        /// the view lacks is listed as an error.
        /// </summary>
        private void LoadViewValue<TValue>(StockArticleLink stockArticle, GetViewForStockArticleValueDto valueKey,
            StockArticleLink.AdditionalProperties additionalProperty)
        {
            if (!(stockArticle.Id > 0) || !viewForStockArticle.HasValue)
                return;

            var valueResult = GetAdditionalProperty<GetViewForStockArticleValueDto, TValue>(
                viewForStockArticle.Value.StockArticles, stockArticle.Id.Value, valueKey);
            if (valueResult.IsSuccess)
                stockArticle.SetAdditionalProperty(additionalProperty, valueResult.Value);
            else
                errors.Add(valueResult.Error);
        }
    }
}
