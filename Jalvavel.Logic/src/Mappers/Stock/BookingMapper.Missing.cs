using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal static partial class BookingMapper
    {
        /// <summary>
        /// A booking of part of a delivered movement for a project line (another version's overload that
        /// DeliveryService.CreateDelivery (.CreateDelivery) calls; no piece held it). Written from that caller and from the
        /// IStockMovementDto overload above: the movement gives company, article, dimensions, date, location and tracking;
        /// the caller gives the project, contract, offcut, nesting and quantity. As a reservation made by a delivery, it is
        /// a Booking with the Delivery origin; the caller then sets its article to create and, for a nesting, its date.
        /// </summary>
        internal static IBookingSaveDto ToBookingSaveDto(this IStockMovement stockMovement, int? projectId, int? contractId, int? plateOffcutId, int? nestingId, double quantity)
        {
            IBookingSaveDto bookingSaveDto = null;

            if (stockMovement != null)
            {
                bookingSaveDto = new BookingSaveDto
                {
                    CompanyId = stockMovement.CompanyId,
                    ProjectId = projectId,
                    ContractId = contractId,
                    Length = stockMovement.Length,
                    Width = stockMovement.Width,
                    Quantity = quantity,
                    BookingDateTime = stockMovement.MvtDateTime,
                    NestingId = nestingId,
                    PlateOffcutId = plateOffcutId,
                    StockArticleId = stockMovement.StockArticleId,
                    Status = BookingStatus.Booking,
                    LocationId = stockMovement.Location?.Id ?? stockMovement.LocationId,
                    TrackingId = stockMovement.Tracking?.Id ?? stockMovement.TrackingId ?? 0,
                    Origin = BookingOrigins.Delivery
                };
            }

            return bookingSaveDto;
        }
    }
}
