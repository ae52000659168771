/*
 * Describes one purchase request line as listed under a stock article group. It holds the line's
 * id, quantity and production-change value, with copies of its parent request's id, number,
 * creation date and status, and the parent's optional nesting, contract and project ids and names.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    using System.Diagnostics;
    [DebuggerDisplay("PurchaseRequestId={this.PurchaseRequestId}, PurchaseRequestNumber={this.PurchaseRequestNumber}, PurchaseRequestDetailId={this.PurchaseRequestDetailId}, PurchaseRequestDetailQuantity={this.PurchaseRequestDetailQuantity}")]
    public class PurchaseRequestsByStockArticleDetail : IPurchaseRequestsByStockArticleDetail
    {
        public int PurchaseRequestId { get; set; }
        public string PurchaseRequestNumber { get; set; }
        public int? PurchaseRequestNestingId { get; set; }
        public string PurchaseRequestNestingNumber { get; set; }
        public DateTime PurchaseRequestCreationDate { get; set; }
        public ZalneBex.Enums.Stock.PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
        public int? PurchaseRequestContractId { get; set; }
        public string PurchaseRequestContractName { get; set; }
        public int? PurchaseRequestProjectId { get; set; }
        public string PurchaseRequestProjectName { get; set; }
        public int PurchaseRequestDetailId { get; set; }
        /// <summary>
        /// Holds the quantity of this single line only, while the group total is stored separately
        /// in PurchaseRequestsByStockArticle.TotalQuantity.
        /// </summary>
        public double PurchaseRequestDetailQuantity { get; set; }
        public ZalneBex.Enums.Stock.PurchaseRequestDetailProductionChange PurchaseRequestDetailProductionChange { get; set; }
    }
}
