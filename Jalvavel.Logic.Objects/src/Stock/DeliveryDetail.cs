using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Delivery line data object: the quantity of one order line received, with its trackings and
    /// the projects it goes to.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, DeliveryId={this.DeliveryId}, Quantity={this.Quantity}")]
    public class DeliveryDetail : IDeliveryDetail
    {
        /// <summary>implements IDeliveryDetail</summary>
        public int Id { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public int DeliveryId { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public int? OrderDetailId { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public IOrderDetail OrderDetail { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public int DeliveryDetailOrderNumber { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public int? StockArticleId { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public IStockArticle StockArticle { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double Quantity { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double Length { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double Width { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double? Weight { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public DeliveryDetailProjectList DeliveryDetailProjects { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public List<ITracking> Trackings { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public bool SetAsCleared { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public bool UnitaryTrackings { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public ILocation Location { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double? Price { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public int? UnitId { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public string UnitName { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public IUnit Unit { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double? Amount { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public double? AdditionalCost { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public string TrackingComment { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public bool IsDirectOutput { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public string NewTrackingNumber { get; set; }

        /// <summary>implements IDeliveryDetail</summary>
        public string NewTrackingRollingNumber { get; set; }
    }
}
