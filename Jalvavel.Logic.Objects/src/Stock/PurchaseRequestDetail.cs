/*
 * Describes one line of a purchase request: the parent's id with copies of its number, status and
 * project, contract and nesting data, an optional stock article with quantity, length and width,
 * and an import state. PurchaseRequestDetailList gathers these lines and is the type of
 * PurchaseRequest.Details.
 */
using ZalneBex.Enums.Stock;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Id, shown first in the debugger display, is not declared in this class, so it comes from
    /// LogicObjectInsert.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, PurchaseRequestId={this.PurchaseRequestId}, PurchaseRequestNumber={this.PurchaseRequestNumber}, PurchaseRequestDetailNumber={this.PurchaseRequestDetailNumber}, StockArticleId={this.StockArticleId}")]
    public class PurchaseRequestDetail : LogicObjectInsert, IPurchaseRequestDetail
    {
        public int PurchaseRequestId { get; set; }
        public string PurchaseRequestNumber { get; set; }
        public PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
        public string PurchaseRequestContractName { get; set; }
        public string PurchaseRequestProjectName { get; set; }
        public int? PurchaseRequestNestingNumber { get; set; }
        public int? StockArticleId { get; set; }
        public StockArticle StockArticle { get; set; }
        public int PurchaseRequestDetailNumber { get; set; }
        public double Quantity { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public ImportStatus ImportStatus { get; set; }
        public int? PurchaseRequestProjectId { get; set; }
        public int? PurchaseRequestContractId { get; set; }
        public int? PurchaseRequestNestingId { get; set; }
        public int? NestDorrevikId { get; set; }
        public PurchaseRequestDetailProductionChange ProductionChange { get; set; }
        /// <summary>
        /// Nullable, unlike Quantity, so a line can exist with no earlier quantity recorded.
        /// </summary>
        public double? PreviousQuantity { get; set; }
    }

    /// <summary>
    /// PurchaseRequestDetailList interface.
    /// </summary>
    public interface IPurchaseRequestDetailList : IList<PurchaseRequestDetail>
    {
    }

    /// <summary>
    /// Adds nothing to List of PurchaseRequestDetail, but implementing IPurchaseRequestDetailList
    /// lets the list also be handed out through that interface.
    /// </summary>
    public class PurchaseRequestDetailList : System.Collections.Generic.List<PurchaseRequestDetail>, IPurchaseRequestDetailList
    {
        public PurchaseRequestDetailList()
            : base()
        {
        }
    }
}
