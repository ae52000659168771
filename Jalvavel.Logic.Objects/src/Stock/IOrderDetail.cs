/*
 * Describes one order line as read back with its context: the order it belongs to, the article,
 * ordered and delivered quantities, dimensions, pricing, unit, project and contract, linked
 * purchase request data and trackings. Ids and their matching objects are separate settable
 * properties, so setting StockArticleId, UnitId or PurchaseRequestDetailId never updates
 * StockArticle, Unit or PurchaseRequestDetail.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IOrderDetail : ILogicObject
    {
        int Id { get; set; }
        int OrderId { get; set; }
        string OrderNumber { get; set; }
        OrderStatusValue OrderStatus { get; set; }
        int? StockArticleId { get; set; }
        StockArticle StockArticle { get; set; }
        int OrderDetailNumber { get; set; }
        double Quantity { get; set; }
        /// <summary>
        /// Stored apart from Quantity and not derived from it; a line ordered at 10 with 4
        /// delivered simply holds 10 and 4.
        /// </summary>
        double DeliveredQuantity { get; set; }
        OrderDetailStatus Status { get; set; }
        double Length { get; set; }
        double Width { get; set; }
        double? Weight { get; set; }
        OrderDetailProjectList OrderDetailProjects { get; set; }
        int? PurchaseRequestDetailId { get; set; }
        PurchaseRequest PurchaseRequest { get; set; }
        PurchaseRequestDetail PurchaseRequestDetail { get; set; }
        /// <summary>
        /// Price, Amount and AdditionalCost are independent nullable values; no member here derives
        /// one from another.
        /// </summary>
        double? Price { get; set; }
        int? UnitId { get; set; }
        string UnitName { get; set; }
        IUnit Unit { get; set; }
        double? Amount { get; set; }
        string ContractName { get; set; }
        int? ContractId { get; set; }
        int? ProjectId { get; set; }
        string ProjectName { get; set; }
        List<ITracking> Trackings { get; set; }
        OrderDetailProductionChange ProductionChange { get; set; }
        double? AdditionalCost { get; set; }
    }
}
