/*
 * Groups purchase request lines under one stock article. The group carries the article's name, an
 * equality name, optional profile, material, treatment, product and functional family ids, a
 * length and width, and a total quantity next to the list of lines.
 */
namespace Jalvavel.Logic.Objects.Stock
{
    using System.Diagnostics;
    [DebuggerDisplay("StockArticleId={this.StockArticleId}, StockArticleName={this.StockArticleName}, Length={this.Length}, Width={this.Width}, TotalQuantity={this.TotalQuantity}")]
    public class PurchaseRequestsByStockArticle : IPurchaseRequestsByStockArticle
    {
        public int StockArticleId { get; set; }
        public string StockArticleName { get; set; }
        public string EqualityStockArticleName { get; set; }
        public int? StockArticleProfileId { get; set; }
        public int? StockArticleMaterialId { get; set; }
        public int? StockArticleTreatmentId { get; set; }
        public int? StockArticleProductId { get; set; }
        public int? StockArticleProductFunctionalFamilyId { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// The caller sets this value, and nothing in this class sums it from PurchaseRequests.
        /// </summary>
        public double TotalQuantity { get; set; }
        public System.Collections.Generic.List<IPurchaseRequestsByStockArticleDetail> PurchaseRequests { get; set; }
        public PurchaseRequestsByStockArticle()
            : base()
        {
            // Starts empty so lines can be added to a new group directly.
            this.PurchaseRequests = new System.Collections.Generic.List<IPurchaseRequestsByStockArticleDetail>();
        }
    }
}
