using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    /// <summary>
    /// The stock article creation and reads that .GetOrCreateStockArticlePOCO holds: .GetOrCreateStockArticlePOCO reads its texts through the hidden-string decoder
    /// Endec.wz, which no part holds, so it stays out and its members are written here after it (and after .UpdateStockArticle,
    /// whose texts name the same cases); no text of .GetOrCreateStockArticlePOCO is put in its place.
    /// </summary>
    internal partial class StockManagementService
    {
        /// <summary>
        /// Returns the stock article of the given keys, creating it when it does not exist (the flag tells which);
        /// the profile is first replaced by its equality profile, and an existing article gets the thresholds
        /// passed in.
        /// </summary>
        public (IStockArticle, bool) GetOrCreateStockArticlePOCO(IStockArticle stockArticlePOCO, bool withValuationUnit = false)
        {
            if (stockArticlePOCO == null)
                throw new ArgumentNullException(Language.Error_OBJECT_NotDefined);

            if (stockArticlePOCO.ProfileId > 0)
                stockArticlePOCO.ProfileId = baseInfoService.Value.GetEqualityProfileIdForStock(stockArticlePOCO.ProfileId.Value);

            IStockArticle stockArticlePOCOResult = GetStockArticlePOCO(stockArticlePOCO.ProfileId, stockArticlePOCO.MaterialId, stockArticlePOCO.TreatmentId, stockArticlePOCO.PaintingId, stockArticlePOCO.ProductId, stockArticlePOCO.PceId, withValuationUnit);
            if (stockArticlePOCOResult == null)
            {
                stockArticlePOCOResult = CreateStockArticlePOCO(stockArticlePOCO);
                if (withValuationUnit && string.IsNullOrEmpty(stockArticlePOCOResult.ValuationUnit?.Category) && stockArticlePOCOResult.ValuationUnitId > 0)
                {
                    var unitDto = baseInfoService.Value.GetUnitByIds(new HashSet<int> { stockArticlePOCOResult.ValuationUnitId.Value })?.First().Value;
                    if (unitDto != null)
                        stockArticlePOCOResult.ValuationUnit = UnitMapper.ToPoco.UnitDto(unitDto);
                }
                return (stockArticlePOCOResult, true);
            }

            if (stockArticlePOCO.StorageThresholds?.Any() == true)
            {
                foreach (var storageThreshold in stockArticlePOCO.StorageThresholds)
                    storageThreshold.StockArticleId = ((ILogicObjectInsert)stockArticlePOCOResult).Id;
                CreateStorageThresholds(stockArticlePOCO.StorageThresholds.First().CompanyId, ((ILogicObjectInsert)stockArticlePOCOResult).Id, StorageThresholdMapper.ToSaveDtoList(stockArticlePOCO.StorageThresholds));
            }
            return (stockArticlePOCOResult, false);
        }

        /// <summary>
        /// Creates the stock article; one that already exists is refused (named by its product, part or
        /// profile/material/treatment/painting ids, as .UpdateStockArticle's update names it).
        /// </summary>
        public IStockArticleDto CreateStockArticle(IStockArticleDto stockArticle)
        {
            var (stockArticlePoco, created) = GetOrCreateStockArticlePOCO(StockArticleMapper.ToPoco.StockArticleDto(stockArticle));
            if (!created)
            {
                string description;
                if (stockArticle.ProductId > 0)
                    description = string.Format(Language.Stock_Manage_Product_Exist, stockArticle.ProductId);
                else if (stockArticle.PceId > 0)
                    description = string.Format(Language.Stock_Manage_Pce_Exist, stockArticle.PceId);
                else
                    description = string.Format(Language.Stock_Manage_Profile_Exist, stockArticle.ProfileId, stockArticle.MaterialId, stockArticle.TreatmentId, stockArticle.PaintingId);
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.StockArticleAlreadyExists, string.Format(Language.Stock_Manage_StockArticleExist, ((ILogicObjectInsert)stockArticlePoco).Id, description));
            }
            return StockArticleMapper.ToDto.StockArticle(stockArticlePoco);
        }

        public IStockArticleDto CreateStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? valuationUnitId = null, string extKey = null)
            => StockArticleMapper.ToDto.StockArticle(GetOrCreateStockArticlePOCO(profileId, materialId, treatmentId, paintingId, productId, partId, valuationUnitId, valuationUnitId > 0, extKey));

        /// <summary>
        /// Creates the stock article and its thresholds in one repository call; at least one key must be set.
        /// </summary>
        public IStockArticle CreateStockArticlePOCO(IStockArticle stockArticle)
        {
            if (stockArticle == null)
                throw new ArgumentNullException(Language.Error_OBJECT_NotDefined);
            if (!(stockArticle.ProfileId > 0) && !(stockArticle.MaterialId > 0) && !(stockArticle.TreatmentId > 0) && !(stockArticle.PaintingId > 0) && !(stockArticle.ProductId > 0) && !(stockArticle.PceId > 0))
                throw new LogicException(ErrorCode.InvalidData);

            StockArticleKeyList stockArticleListToCreate = new StockArticleKeyList();
            stockArticleListToCreate.Add(stockArticle);
            PrepareStockArticles(stockArticleListToCreate);

            IStockArticleManager stockArticleManager = new StockArticleManager();
            stockArticleManager.ToCreateList.Add(stockArticle);
            IStorageThresholdManager storageThresholdsManager = null;
            if (stockArticle.StorageThresholds != null)
            {
                storageThresholdsManager = new StorageThresholdManager();
                PrepareStorageThresholds(stockArticle.StorageThresholds.FirstOrDefault()?.CompanyId ?? 0, ((ILogicObjectInsert)stockArticle).Id, storageThresholdsManager, StorageThresholdMapper.ToSaveDtoList(stockArticle.StorageThresholds), true, false, false);
            }
            stockArticleRepository.ManageStockArticles(stockArticleManager, storageThresholdsManager);

            if (storageThresholdsManager != null && storageThresholdsManager.ToCreateList?.Any() == true)
                stockArticle.StorageThresholds = StorageThresholdMapper.ToPocoList(storageThresholdsManager.ToCreateList);
            return stockArticle;
        }

        public List<IStockArticleDto> GetStockArticles(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int companyId, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            List<IStockArticleDto> result = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesPOCO(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategory, null, companyId));
            ExpandStockArticles(result, stockArticleExpandMode, productExpandMode);
            return result;
        }

        /// <summary>
        /// GetStockArticles keyed by article id; the category filter is the category's text (none for Undefined).
        /// </summary>
        public Dictionary<int, IStockArticleDto> GetStockArticlesAsDictionary(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, ValvoNia.Base.Enums.Profile_Category? profileCategory, int? functionalFamilyId, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
        {
            string profileCategoryStr = null;
            if (profileCategory != null && profileCategory != ValvoNia.Base.Enums.Profile_Category.Undefined)
                profileCategoryStr = ValvoNia.Base.TradCombos.ProfileTypeCollection.GetAllWithNullValue().GetByCategory(profileCategory.Value).Text;
            List<IStockArticleDto> stockArtDto = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesPOCO(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategoryStr, functionalFamilyId));
            ExpandStockArticles(stockArtDto, stockArticleExpandMode, productExpandMode);
            return stockArtDto?.ToDictionary(sta => sta.Id);
        }

        public List<IStockArticle> GetStockArticlesPOCO(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int? functionalFamilyId, int companyId = -1)
            => stockArticleRepository.GetStockArticles(prfId, matId, trtId, pntId, productId, withEquivalentProfile, onlyProfiles, onlyProducts, profileCategory, functionalFamilyId, companyId);

        public List<IStockArticleDto> GetStockArticlesByIds(HashSet<int> stockArticleIds, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode = ProductExpandMode.None)
        {
            List<IStockArticleDto> result = StockArticleMapper.ToDto.StockArticleList(GetStockArticlesByIdsPOCO(stockArticleIds, stockArticleExpandMode.HasFlag(StockArticleExpandMode.EqualityProfile)));
            ExpandStockArticles(result, stockArticleExpandMode, productExpandMode);
            return result;
        }

        public Dictionary<int, IStockArticleDto> GetStockArticlesByIdsAsDictionary(HashSet<int> stockArticleIds, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode)
            => GetStockArticlesByIds(stockArticleIds, stockArticleExpandMode, productExpandMode)?.ToDictionary(sta => sta.Id);

        public List<IStockArticle> GetStockArticlesByIdsPOCO(HashSet<int> stockArticleIds, bool withEqualityProfile)
            => stockArticleRepository.GetStockArticles(stockArticleIds, withEqualityProfile);

        /// <summary>
        /// Sets a level's threshold values (.GetStockLevels); the routine did not come with the commit.
        /// </summary>
        private void _transformStockLevelWithThreshold(IStockLevelDto stockLevel, IStorageThresholdDto storageThreshold, Dictionary<string, string> texts, double? parentTotal, List<IStockLevelDto> lowerLevels)
            => throw new NotSupportedException("StockManagementService._transformStockLevelWithThreshold: its body did not come with the commit");

        /// <summary>
        /// Reads one supplier import cell as trimmed text (.ImportSuppliers): an empty mandatory cell or a text longer than
        /// maxLength adds an error line for the row, worded as .ImportSuppliers's other error lines (row, column key, value).
        /// </summary>
        private string HandleString(object value, string key, int maxLength, bool mandatory, string defaultValue, List<ISupplierImportResultDto> results, int lineNumber, out bool hasError)
        {
            string text = value?.ToString().Trim();
            if (string.IsNullOrEmpty(text))
                text = defaultValue;
            hasError = string.IsNullOrEmpty(text) ? mandatory : text.Length > maxLength;
            if (hasError)
            {
                results.Add(new SupplierImportResultDto
                {
                    LineNumber = lineNumber,
                    KeyTrad = SpTradKey.ErrIrt,
                    Details = string.Format(SpConfiguration.Value.GeneralConfiguration.InternalBulkMsg, SpTradKey.Row, lineNumber - 1, key, value)
                });
            }
            return text;
        }

        /// <summary>
        /// The texts of the stock article services (.UpdateStockArticle); the resource did not come with the commit: each its own name in
        /// words (chosen), with the placeholders its caller formats.
        /// </summary>
        private static class Language
        {
            internal static string Error_OBJECT_NotDefined => "The object is not defined";
            internal static string Stock_Manage_NoIdDefined => "No id is defined for the stock article ({0})";
            // the description of an article of that part
            internal static string Stock_Manage_Pce_Exist => "part {0}";
            // the description of an article of that product
            internal static string Stock_Manage_Product_Exist => "product {0}";
            // the description of an article of that profile
            internal static string Stock_Manage_Profile_Exist => "profile {0}, material {1}, treatment {2}, painting {3}";
            // {0} the article, {1} its description
            internal static string Stock_Manage_StockArticleExist => "Stock article {0} already exists for {1}";
            internal static string Stock_Manage_StockArticleNotFound => "Stock article {0} not found";
            internal static string ValuationUnitChangeExceptionMessage => "The valuation unit of a stock article cannot be changed";
        }

        /// <summary>
        /// The translation keys of the supplier import (.ImportSuppliers); they did not come with the commit: reading a key throws.
        /// </summary>
        private static class SpTradKey
        {
            internal static string Address => throw new NotSupportedException("SpTradKey.Address: its key did not come with the commit");
            internal static string Address1 => throw new NotSupportedException("SpTradKey.Address1: its key did not come with the commit");
            internal static string Address2 => throw new NotSupportedException("SpTradKey.Address2: its key did not come with the commit");
            internal static string BulkReady => throw new NotSupportedException("SpTradKey.BulkReady: its key did not come with the commit");
            internal static string City => throw new NotSupportedException("SpTradKey.City: its key did not come with the commit");
            internal static string Code => throw new NotSupportedException("SpTradKey.Code: its key did not come with the commit");
            internal static string Comment1 => throw new NotSupportedException("SpTradKey.Comment1: its key did not come with the commit");
            internal static string Comment2 => throw new NotSupportedException("SpTradKey.Comment2: its key did not come with the commit");
            internal static string Company => throw new NotSupportedException("SpTradKey.Company: its key did not come with the commit");
            internal static string Contact => throw new NotSupportedException("SpTradKey.Contact: its key did not come with the commit");
            internal static string Country => throw new NotSupportedException("SpTradKey.Country: its key did not come with the commit");
            internal static string Description => throw new NotSupportedException("SpTradKey.Description: its key did not come with the commit");
            internal static string Email => throw new NotSupportedException("SpTradKey.Email: its key did not come with the commit");
            internal static string ErrIrt => throw new NotSupportedException("SpTradKey.ErrIrt: its key did not come with the commit");
            internal static string ExternalId => throw new NotSupportedException("SpTradKey.ExternalId: its key did not come with the commit");
            internal static string Fax => throw new NotSupportedException("SpTradKey.Fax: its key did not come with the commit");
            internal static string IsAutoFb => throw new NotSupportedException("SpTradKey.IsAutoFb: its key did not come with the commit");
            internal static string IsDetailedFb => throw new NotSupportedException("SpTradKey.IsDetailedFb: its key did not come with the commit");
            internal static string NullParameterString => throw new NotSupportedException("SpTradKey.NullParameterString: its key did not come with the commit");
            internal static string Phone => throw new NotSupportedException("SpTradKey.Phone: its key did not come with the commit");
            internal static string Row => throw new NotSupportedException("SpTradKey.Row: its key did not come with the commit");
            internal static string State => throw new NotSupportedException("SpTradKey.State: its key did not come with the commit");
            internal static string SupplierName => throw new NotSupportedException("SpTradKey.SupplierName: its key did not come with the commit");
            internal static string Type => throw new NotSupportedException("SpTradKey.Type: its key did not come with the commit");
            internal static string ZipCode => throw new NotSupportedException("SpTradKey.ZipCode: its key did not come with the commit");
        }
    }
}
