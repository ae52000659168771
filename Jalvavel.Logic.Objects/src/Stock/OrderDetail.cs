/*
 * Describes one line of an order: the order it belongs to, by id and number, an optional stock
 * article, ordered and delivered quantities, dimensions, pricing, unit, project and contract
 * references, and tracking entries. The constructor creates only the OrderDetailProjects list, so
 * Trackings stays null until assigned.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, OrderId={this.OrderId}, OrderNumber={this.OrderNumber}, OrderDetailNumber={this.OrderDetailNumber}, StockArticleId={this.StockArticleId}")]
    public class OrderDetail : IOrderDetail, ILogicObject
    {
        public int Id { get; set; }
        public int OrderId { get; set; }
        public string OrderNumber { get; set; }
        /// <summary>
        /// Holds an order-level status next to the line's own Status; nothing here keeps it equal
        /// to the parent order's Status.
        /// </summary>
        public OrderStatusValue OrderStatus { get; set; }
        public int? StockArticleId { get; set; }
        public StockArticle StockArticle { get; set; }
        public int OrderDetailNumber { get; set; }
        public double Quantity { get; set; }
        /// <summary>
        /// Quantity and DeliveredQuantity are independent doubles, and this class enforces no
        /// relation between them.
        /// </summary>
        public double DeliveredQuantity { get; set; }
        public OrderDetailStatus Status { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double? Weight { get; set; }

        public OrderDetailProjectList OrderDetailProjects { get; set; }

        /// <summary>
        /// Only the purchase request detail has an id property; PurchaseRequest and
        /// PurchaseRequestDetail are plain object references set separately.
        /// </summary>
        public int? PurchaseRequestDetailId { get; set; }
        public PurchaseRequest PurchaseRequest { get; set; }
        public PurchaseRequestDetail PurchaseRequestDetail { get; set; }

        public double? Price { get; set; }

        public int? UnitId { get; set; }

        public string UnitName { get; set; }

        public Jalvavel.Logic.Objects.Base.IUnit Unit { get; set; }

        /// <summary>
        /// Amount is stored, not calculated from Price and Quantity here.
        /// </summary>
        public double? Amount { get; set; }

        public int? ContractId { get; set; }
        /// <summary>
        /// ContractName and ProjectName are plain strings beside the nullable ids and are not
        /// derived from them.
        /// </summary>
        public string ContractName { get; set; }

        public int? ProjectId { get; set; }
        public string ProjectName { get; set; }

        public List<ITracking> Trackings { get; set; }

        public OrderDetailProductionChange ProductionChange { get; set; }

        public double? AdditionalCost { get; set; }

        public OrderDetail()
        {
            this.OrderDetailProjects = new OrderDetailProjectList();
        }
    }
}
