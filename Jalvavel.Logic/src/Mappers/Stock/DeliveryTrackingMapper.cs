namespace Jalvavel.Logic.Mappers.Stock
{
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Stock;

    /// <summary>
    /// The delivery-detail-to-tracking mappings (extension methods of another version's mapper) that DeliveryService.CreateDelivery (.CreateDelivery) calls; no piece held them.
    /// Written from that caller: the trackings it builds go to TrackingService.CreateTrackings (which numbers and saves
    /// them) and come back matched to their delivery detail through DeliveryDetailId, and their quantity, length, width
    /// and weight become the input movement's.
    /// </summary>
    internal static class DeliveryTrackingMapper
    {
        /// <summary>
        /// A new tracking for a delivery line: the given quantity, weight and comment, the line's article, dimensions and
        /// location, and the tracking and rolling numbers asked for on the line (null lets the tracking service number it).
        /// </summary>
        internal static TrackingDto ToTrackingDto(this IDeliveryDetail deliveryDetail, int quantity, double? weight, string comment, string trackingNumber = null, string rollingNumber = null)
        {
            return new TrackingDto
            {
                Id = 0,
                Number = trackingNumber,
                RollingNumber = rollingNumber,
                DeliveryDetailId = deliveryDetail.Id,
                OrderDetailId = deliveryDetail.OrderDetailId,
                StockArticleId = deliveryDetail.StockArticleId ?? 0,
                Quantity = quantity,
                Length = deliveryDetail.Length,
                Width = deliveryDetail.Width,
                Weight = weight,
                Comment = comment,
                LocationId = deliveryDetail.Location?.Id
            };
        }

        /// <summary>
        /// A tracking the caller supplied on a delivery line, as a new tracking of that line: its own number, rolling
        /// number, quantity, certificate and heats, the line's article and dimensions, the unit weight times its quantity.
        /// </summary>
        internal static ITrackingDto ToDto(this ITracking tracking, IDeliveryDetail deliveryDetail, double? unitaryWeight, string comment)
        {
            ITrackingDto trackingDto = TrackingMapper.ToDto.Tracking(tracking);
            trackingDto.DeliveryDetailId = deliveryDetail.Id;
            trackingDto.OrderDetailId = deliveryDetail.OrderDetailId;
            trackingDto.StockArticleId = deliveryDetail.StockArticleId ?? 0;
            trackingDto.Length = deliveryDetail.Length;
            trackingDto.Width = deliveryDetail.Width;
            trackingDto.Weight = unitaryWeight * tracking.Quantity;
            trackingDto.Comment = comment;
            return trackingDto;
        }
    }
}
