/*
 * Save shape of a purchase request line, with its own Id and a required article id, and none of
 * the header copies that the read shape carries.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IPurchaseRequestDetailSave : ILogicObject
    {
        int Id { get; set; }
        int PurchaseRequestId { get; set; }
        int StockArticleId { get; set; }
        int PurchaseRequestDetailNumber { get; set; }
        double Quantity { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        ImportStatus ImportStatus { get; set; }
        PurchaseRequestDetailProductionChange ProductionChange { get; set; }
        double? PreviousQuantity { get; set; }
    }
}
