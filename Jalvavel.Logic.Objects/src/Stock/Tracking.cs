/*
 * Describes one tracked stock item: number, company, article, dimensions, quantity, weight, status
 * and location. It has optional links to a certificate, delivery detail, order, plate offcut and
 * stock movement. Several links appear both as an id and a loaded object, such as StockArticleId
 * and StockArticle, and nothing here keeps each pair in step. OriginalTracking refers to another
 * Tracking.
 */
#region Using

using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("Id={this.Id}, CompanyId={this.CompanyId}, Number={this.Number}, StockArticleId={this.StockArticleId}, Quantity={this.Quantity}, Length={this.Length}, Width={this.Width}")]
    public class Tracking : ITracking
    {
        #region Public Properties

        public int Id { get; set; }

        public string Number { get; set; }

        public int CompanyId { get; set; }

        public ITracking OriginalTracking { get; set; }

        public int? CertificateId { get; set; }

        public ICertificate Certificate { get; set; }

        public int StockArticleId { get; set; }

        public IStockArticle StockArticle { get; set; }

        public int? DeliveryDetailId { get; set; }

        public IDeliveryDetail DeliveryDetail { get; set; }

        /// <summary>
        /// Quantity is nullable here, while Length and Width default to zero.
        /// </summary>
        public int? Quantity { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double? Weight { get; set; }

        public ZalneBex.Enums.Stock.TrackingStatus Status { get; set; }

        public ITrackingOriginList TrackingOrigins { get; set; }

        public List<IHeat> Heats { get; set; }

        public int? LocationId { get; set; }

        public ILocation Location { get; set; }

        public string Comment { get; set; }

        public bool IsLinkedToNST { get; set; }

        public int? OrderId { get; set; }

        public int? OrderDetailId { get; set; }

        public IDelivery Delivery { get; set; }

        public int? PlateOffcutId { get; set; }
        public string PlateOffcutName { get; set; }
        public double? BatchPrice { get; set; }
        public int? StockMovementId { get; set; }
        public string RollingNumber { get; set; }

        #endregion
        #region Constructor

        public Tracking()
        {
            // Only the origins list is created up front, so it can be added to at once; Heats and
            // every object reference stay null until set.
            TrackingOrigins = new TrackingOriginList();
        }

        #endregion
    }
}
