/*
 * Declares disposable data access for stock articles. It covers create, update and delete, lookups
 * by component ids or by article ids, weight and valuation unit queries, a usage check, and an
 * existence check keyed by strings. ManageStockArticles takes an article manager together with a
 * storage threshold manager and returns one IManagerResult for each.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Repositories.Stock
{
    internal interface IStockArticleRepository : IDisposable
    {
        (IManagerResult stockArticle, IManagerResult storageThreshold) ManageStockArticles(IStockArticleManager stockArticleManager, IStorageThresholdManager storageThresholdManager);
        IStockArticle UpdateStockArticle(IStockArticle stockArticle);
        int DeleteStockArticle(int stockArticleId);
        IStockArticle CreateStockArticle(IStockArticle stockArticle);

        IStockArticle GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, bool withValuationUnit = false);

        List<IStockArticle> GetStockArticles(int profileId, int materialId, int treatmentId, int paintingId,
            int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int? functionalFamilyId, int companyId = -1);

        List<IStockArticle> GetStockArticles(HashSet<int> stockArticleIds, bool withEqualityProfile);

        /// <summary>
        /// partWeight defaults to 0, and the id and dimension arguments are nullable.
        /// </summary>
        double GetStockArticleWeight(double quantity, int? profileId, int? materialId, int? productId, int? partId, double? length, double? width, double partWeight = 0);
        /// <summary>
        /// Every argument is optional and defaults to -1.
        /// </summary>
        IStockArticle GetStockArticleValuationUnit(int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1, int paintingId = -1, int productId = -1, int catalogPartId = -1);

        StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId);
        List<IStockArticle> GetProfileMaterialCombinationsForStock(); 
        /// <summary>
        /// This returns a string-to-int dictionary for the given set of key strings.
        /// </summary>
        Dictionary<string, int> CheckExistStockArticles(HashSet<string> stockArticleKeys);
    }
}
