/*
 * Stock management service methods that mostly pass calls through. Filters and results are mapped
 * between DTOs and internal objects around repository calls, and offcut and feedback queries are
 * handed to the nesting and feedback services. The one method with its own logic fills in unit
 * weights on a caller's list of stock article records, picking a formula by which identifiers each
 * record carries. Stock quantity results are expanded only after mapping, and only when the list
 * has items.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.ProjectManager;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Nesting;
using ZalneBex.Base;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using ZalneBex.Feedback;
using ZalneBex.Nesting;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System;


using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    partial class StockManagementService : ServiceBase, IStockManagementService
    {
        #region Public Methods
        public List<IStockLevelDto> GetTrackingListForStockArticle(ITrackingListFilterDto trackingListFilterDto)
        {
            // The DTO filter is turned into the internal filter type before the repository query,
            // and the rows that come back are mapped to stock level DTOs.
            TrackingListFilter trackingListFilter = Mappers.Stock.TrackingMapper.ToPoco.TrackingListFilterDto(trackingListFilterDto);

            return Mappers.Stock.StockLevelMapper.ToDto.StockLevelList(stockManagementRepository.GetTrackingListForStockArticle(trackingListFilter));
        }

        public List<IPlateOffcutDto> GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId)
        {
            return nestingService.Value.GetAvailablePlateOffcuts(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId);
        }

        public List<IFeedbackBarStockDto> GetFeedbackBarStocks(int companyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
        {
            return feedbackService.Value.GetFeedbackBarStock(companyId, feedbackBarStockStatusFilter);
        }

        /// <summary>
        /// Each identifier defaults to -1 and all seven go to the repository unchanged, so a caller
        /// sets only the ones it has.
        /// </summary>
        public IStockArticleDto GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1)
        {
            return Mappers.Stock.StockArticleMapper.ToDto.StockArticle(stockArticleRepository.GetStockArticleValuationUnit(stockArticleId, profileId, materialId, treatmentId, paintingId, productId, catalogPartId));
        }

        public StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId)
        {
            return stockArticleRepository.GetStockArticleIsUsed(stockArticleId);
        }

        public double GetStockArticleWeight(double quantity, int? profileId, int? materialId, int? productId, int? partId, double? length, double? width, double partWeight = 0)
        {
            return stockArticleRepository.GetStockArticleWeight(quantity, profileId, materialId, productId, partId, length, width, partWeight);
        }

        /// <summary>
        /// Works in place on the caller's records and returns nothing, and a null or empty list
        /// does nothing. A record can fall into more than one group, and the groups run profile,
        /// product, then part. So a record with both a profile/material pair and a positive part id
        /// ends with its part weight.
        /// </summary>
        public void GetStockArticlesUnitaryWeight(List<IStockArticleWeightDto> stockArticles)
        {
            if (stockArticles != null && stockArticles.Any())
            {
                // Each group needs positive ids. A record that matches no group keeps its
                // UnitaryWeight as it was.
                var profileArticles = stockArticles?.Where(x => x.ProfileId > 0 && x.MaterialId > 0).ToList();
                var productArticles = stockArticles?.Where(x => x.ProductId > 0).ToList();
                var partsArticles = stockArticles?.Where(x => x.PartId > 0).ToList();
                
                if (profileArticles.Any())
                {
                    // Profiles and materials are fetched once for the distinct ids in the group,
                    // not once per record, and then matched in memory.
                    List<IProfileDto> profiles = baseInfoService.Value.GetProfilesByIds(profileArticles.Select(x => x.ProfileId.Value).Distinct().ToHashSet());
                    List<IMaterialDto> materials = baseInfoService.Value.GetMaterialsByIds(profileArticles.Select(x => x.MaterialId.Value).Distinct().ToHashSet(), false, ZalneBex.Enums.Base.MaterialExpandMode.None, -1);

                    foreach (IStockArticleWeightDto stockArticleProfile in profileArticles)
                    {
                        IProfileDto profilData = profiles.FirstOrDefault(x => x.Id == stockArticleProfile.ProfileId);
                        IMaterialDto materialData = materials.FirstOrDefault(x => x.Id == stockArticleProfile.MaterialId);
                        // A missing material, or a density of zero or less, falls back to 7.85 so
                        // the weight is never computed with a non-positive density.
                        double materialDensity = materialData?.Density ?? 0;
                        if (materialDensity <= 0)
                            materialDensity = 7.85;

                        // Profile category, profile weight, length, width, density and the
                        // exact-plate flag go to the base info service's weight routine, and its
                        // result is rounded to two decimals.
                        stockArticleProfile.UnitaryWeight = Math.Round(baseInfoService.Value.GetWeightProfile(profilData.Category.ToString(), profilData.Weight, stockArticleProfile.Length.ToDoubleEx(), stockArticleProfile.Width.ToDoubleEx(), materialDensity, stockArticleProfile.ExactPlateWeight), 2);
                    }
                }

                if (productArticles.Any())
                {
                    List<IProductDto> products = baseInfoService.Value.GetProductByIdsForWeight(productArticles.Select(x => x.ProductId.Value).Distinct().ToHashSet());

                    foreach (IStockArticleWeightDto stockArticleProduct in productArticles)
                    {
                        IProductDto dataProduct = products.FirstOrDefault(x => x.Id == stockArticleProduct.ProductId);

                        // The product's management mode picks the formula. In LM mode, length 2500
                        // and unit weight 4 give 2500 * 4 / 1000 = 10. In SM mode, 2000 by 1000
                        // with unit weight 50 gives 2000 * 1000 * 50 / 1000000 = 100. IM and any
                        // other mode use the unit weight as it is.
                        switch (dataProduct.ManagementMode)
                        {
                            case ProductManagementMode.LM:
                                stockArticleProduct.UnitaryWeight = Math.Round(stockArticleProduct.Length.ToDouble() * dataProduct.UnitaryWeight / 1000, 2);
                                break;
                            case ProductManagementMode.SM:
                                stockArticleProduct.UnitaryWeight = Math.Round(stockArticleProduct.Length.ToDouble() * stockArticleProduct.Width.ToDouble() * dataProduct.UnitaryWeight / 1000000.0, 2);
                                break;
                            case ProductManagementMode.IM:
                            default:
                                stockArticleProduct.UnitaryWeight = Math.Round(dataProduct.UnitaryWeight.ToDouble(), 2);
                                break;
                        }
                    }
                }

                if (partsArticles.Any())
                {
                    foreach (IStockArticleWeightDto stockArticleParts in partsArticles)
                    {
                        // Part records take their own PartWeight, rounded to two decimals, with no
                        // lookup.
                        stockArticleParts.UnitaryWeight = Math.Round(stockArticleParts.PartWeight, 2);
                    }
                }
            }
        }

        public List<IStockLevelDto> GetStockQuantities(int cpyId, DateTime inventoryDate, StockLevelExpandMode stockLevelExpandMode, StockArticleExpandMode stockArticleExpandMode, TrackingExpandMode trackingExpandMode)
        {
            // The repository rows for the company and inventory date are mapped first. The three
            // expand modes are used only when the mapped list is non-null and has items, and
            // otherwise the list is returned as mapped.
            List<IStockLevelDto> stockQuantities = Mappers.Stock.StockLevelMapper.ToDto.StockLevelList(stockManagementRepository.GetStockQuantities(cpyId, inventoryDate));

            if (stockQuantities != null && stockQuantities.Any())
            {
                ExpandStockLevels(stockQuantities, stockLevelExpandMode, stockArticleExpandMode, trackingExpandMode);
            }

            return stockQuantities;
        }
        #endregion
    }
}
