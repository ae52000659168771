using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface réprésentant un <see cref="Tracking"/>.
/// </summary>
public interface ITracking : ILogicObject
{
    /// <inheritdoc cref="Tracking.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="Tracking.Number"/>
    string Number { get; set; }

    /// <inheritdoc cref="Tracking.CompanyId"/>
    int CompanyId { get; set; }

    /// <inheritdoc cref="Tracking.OriginalTracking"/>
    ITracking OriginalTracking { get; set; }

    /// <inheritdoc cref="Tracking.CertificateId"/>
    int? CertificateId { get; set; }

    /// <inheritdoc cref="Tracking.Certificate"/>
    ICertificate Certificate { get; set; }

    /// <inheritdoc cref="Tracking.StockArticleId"/>
    int StockArticleId { get; set; }

    /// <inheritdoc cref="Tracking.StockArticle"/>
    IStockArticle StockArticle { get; set; }

    /// <inheritdoc cref="Tracking.DeliveryDetailId"/>
    int? DeliveryDetailId { get; set; }

    /// <inheritdoc cref="Tracking.DeliveryDetail"/>
    IDeliveryDetail DeliveryDetail { get; set; }

    /// <inheritdoc cref="Tracking.Quantity"/>
    int? Quantity { get; set; }

    /// <inheritdoc cref="Tracking.Length"/>
    double Length { get; set; }

    /// <inheritdoc cref="Tracking.Width"/>
    double Width { get; set; }

    /// <inheritdoc cref="Tracking.Weight"/>
    double? Weight { get; set; }

    /// <inheritdoc cref="Tracking.Status"/>
    TrackingStatus Status { get; set; }

    /// <inheritdoc cref="Tracking.TrackingOrigins"/>
    ITrackingOriginList TrackingOrigins { get; set; }

    /// <inheritdoc cref="Tracking.Heats"/>
    List<IHeat> Heats { get; set; }

    /// <inheritdoc cref="Tracking.LocationId"/>
    int? LocationId { get; set; }

    /// <inheritdoc cref="Tracking.Location"/>
    ILocation Location { get; set; }

    /// <inheritdoc cref="Tracking.Comment"/>
    string Comment { get; set; }

    /// <inheritdoc cref="Tracking.IsLinkedToNST"/>
    bool IsLinkedToNST { get; set; }
    
    /// <summary>
    /// Order the batch was bought under; null when the batch has no order.
    /// </summary>
    int? OrderId { get; set; }

    /// <summary>
    /// Order line of that order; null when the batch has no order line.
    /// </summary>
    int? OrderDetailId { get; set; }

    /// <summary>
    /// Delivery that brought the batch in, alongside DeliveryDetailId and DeliveryDetail.
    /// </summary>
    IDelivery Delivery { get; set; }

    /// <inheritdoc cref="Tracking.PlateOffcutId"/>
    int? PlateOffcutId { get; set; }

    /// <inheritdoc cref="Tracking.PlateOffcutName"/>
    string PlateOffcutName { get; set; }

    /// <inheritdoc cref="Tracking.BatchPrice"/>
    double? BatchPrice { get; set; }

    /// <inheritdoc cref="Tracking.StockMovementId"/>
    int? StockMovementId { get; set; }
    /// <inheritdoc cref="Tracking.RollingNumber"/>
    string RollingNumber { get; set; }

}
