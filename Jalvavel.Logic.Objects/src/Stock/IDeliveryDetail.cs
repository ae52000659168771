/*
 * Describes one delivery line: the order detail and stock article delivered, quantity and
 * dimensions, per-project split, trackings, location, price and unit, plus flags and new tracking
 * numbers.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IDeliveryDetail : ILogicObject
    {
        int Id { get; set; }

        int DeliveryId { get; set; }

        /// <summary>
        /// OrderDetailId and StockArticleId are nullable, so a line need not come from an order
        /// detail or name a stock article.
        /// </summary>
        int? OrderDetailId { get; set; }

        IOrderDetail OrderDetail { get; set; }

        int DeliveryDetailOrderNumber { get; set; }

        int? StockArticleId { get; set; }

        IStockArticle StockArticle { set; get; }
        
        double Quantity { get; set; }
        
        double Length { set; get; }

        double Width { set; get; }

        double? Weight { get; set; }

        DeliveryDetailProjectList DeliveryDetailProjects { set; get; }

        List<ITracking> Trackings { get; set; }

        bool SetAsCleared { get; set; }

        bool UnitaryTrackings { set; get; }

        ILocation Location { set; get; }

        /// <summary>
        /// Price, Amount and AdditionalCost are all nullable, so a line can carry no valuation at
        /// all.
        /// </summary>
        double? Price { get; set; }

        int? UnitId { get; set; }

        string UnitName { get; set; }

        IUnit Unit { set; get; }

        double? Amount { set; get; }

        double? AdditionalCost { set; get; }

        string TrackingComment { get; set; }

        bool IsDirectOutput { set; get; }

        string NewTrackingNumber { set; get; }

        string NewTrackingRollingNumber { set; get; }
    }
}
