/*
 * Shape for purchase request lines grouped under one stock article and size, with the article's
 * name, equality name and optional classifying ids.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestsByStockArticle : ILogicObject
    {
        int StockArticleId { get; set; }
        string StockArticleName { get; set; }
        string EqualityStockArticleName { get; set; }
        int? StockArticleProfileId { get; set; }
        int? StockArticleMaterialId { get; set; }
        int? StockArticleTreatmentId { get; set; }
        int? StockArticleProductId { get; set; }
        int? StockArticleProductFunctionalFamilyId { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        /// <summary>
        /// Stored, not summed from PurchaseRequests, so replacing the list leaves it unchanged.
        /// </summary>
        double TotalQuantity { get; set; }
        List<IPurchaseRequestsByStockArticleDetail> PurchaseRequests { get; set; }
    }
}
