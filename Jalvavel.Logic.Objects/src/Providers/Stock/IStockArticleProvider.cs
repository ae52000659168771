/*
 * Declares the stock article data contract: create, update, delete, single and filtered reads,
 * weight calculation, valuation unit lookup, a usage check and a key-based existence check.
 * ManageStockArticles returns a pair of IManagerResult values and takes an optional
 * IStorageThresholdManager, so one call can carry article changes and threshold changes together.
 */
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Providers.Stock
{
    public interface IStockArticleProvider
    {
        ValueTuple<IManagerResult, IManagerResult> ManageStockArticles(IStockArticleManager stockArticleManager, IStorageThresholdManager storageThresholdManager = null);

        IStockArticle CreateStockArticle(IStockArticle stockArticle);
        IStockArticle UpdateStockArticle(IStockArticle stockArticle);
        int DeleteStockArticle(int stockArticleId);
        IStockArticle GetStockArticle(int stockArticleId);
        /// <summary>
        /// All six key components are nullable ints, and withValuationUnit defaults to false.
        /// </summary>
        IStockArticle GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, bool withValuationUnit = false);

        List<IStockArticle> GetStockArticles(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int? functionalFamilyId, int companyId = -1);

        List<IStockArticle> GetStockArticles(HashSet<int> stockArticleIds, bool withEqualityProfile);

        /// <summary>
        /// partWeight defaults to 0 and exactPlateWeight to false. length and width are nullable,
        /// so a weight can be requested without dimensions.
        /// </summary>
        double GetStockArticleWeight(double quantity, int? profileId, int? materialId, int? productId, int? partId, double? length, double? width, double partWeight = 0, bool exactPlateWeight = false);

        /// <summary>
        /// Every parameter defaults to -1, so callers pass only the keys they have.
        /// </summary>
        IStockArticle GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1);

        StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId);

        List<IStockArticle> GetProfileMaterialCombinationsForStock();

        /// <summary>
        /// Maps each string key to an int. Because the input is a HashSet, each key is sent at most
        /// once.
        /// </summary>
        Dictionary<string, int> CheckExistStockArticles(HashSet<string> stockArticleKeys);
    }
}
