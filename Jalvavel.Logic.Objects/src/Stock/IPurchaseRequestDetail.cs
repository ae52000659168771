/*
 * One purchase request line as read, holding copies of its header's number, status, project,
 * contract and nesting next to the article, quantity, dimensions, import status and production
 * change.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestDetail : ILogicObjectInsert, ILogicObject
    {
        int PurchaseRequestId { get; set; }
        string PurchaseRequestNumber { get; set; }
        PurchaseRequestStatusValue PurchaseRequestStatus { get; set; }
        string PurchaseRequestContractName { get; set; }
        string PurchaseRequestProjectName { get; set; }
        int? PurchaseRequestNestingNumber { get; set; }
        /// <summary>
        /// Nullable here but non-nullable on IPurchaseRequestDetailSave, so a null must be handled
        /// before copying across.
        /// </summary>
        int? StockArticleId { get; set; }
        StockArticle StockArticle { get; set; }
        int PurchaseRequestDetailNumber { get; set; }
        double Quantity { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        ImportStatus ImportStatus { get; set; }
        int? PurchaseRequestProjectId { get; set; }
        int? PurchaseRequestContractId { get; set; }
        int? PurchaseRequestNestingId { get; set; }
        /// <summary>
        /// Nullable; set only when the line has a NestDorrevik link.
        /// </summary>
        int? NestDorrevikId { get; set; }
        PurchaseRequestDetailProductionChange ProductionChange { get; set; }
        /// <summary>
        /// Nullable and independent of Quantity; both are stored as set, with nothing computing the
        /// difference.
        /// </summary>
        double? PreviousQuantity { get; set; }
    }
}
