/*
 * One purchase request line inside a per-article grouping, carrying its request's number, nesting,
 * creation date, status, project and contract alongside the line id, quantity and production
 * change.
 */
using ZalneBex.Enums.Stock;
using System;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestsByStockArticleDetail : ILogicObject
    {
        int PurchaseRequestId { get; set; }
        string PurchaseRequestNumber { get; set; }
        int? PurchaseRequestNestingId { get; set; }
        /// <summary>
        /// A string here, while IPurchaseRequestDetail holds the nesting number as int?, so moving
        /// between them needs a conversion.
        /// </summary>
        string PurchaseRequestNestingNumber { get; set; }
        DateTime PurchaseRequestCreationDate { get; set; }
        PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
        int? PurchaseRequestContractId { get; set; }
        string PurchaseRequestContractName { get; set; }
        int? PurchaseRequestProjectId { get; set; }
        string PurchaseRequestProjectName { get; set; }
        int PurchaseRequestDetailId { get; set; }
        double PurchaseRequestDetailQuantity { get; set; }
        PurchaseRequestDetailProductionChange PurchaseRequestDetailProductionChange { get; set; }
    }
}
