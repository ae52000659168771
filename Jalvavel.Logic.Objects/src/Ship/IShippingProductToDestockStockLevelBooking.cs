/*
 * Names the tracking, location, project, contract and booking behind one destock quantity; every
 * reference is nullable, but the quantity is not.
 */
namespace Jalvavel.Logic.Objects.Ship
{
    public interface IShippingProductToDestockStockLevelBooking : ILogicObject
    {
        int? TrackingId { get; set; }

        int? LocationId { get; set; }
        
        int? ProjectId { get; set; }

        int? ContractId { get; set; }

        int? BookingId { get; set; }
        
        double Quantity { get; set; }
    }
}
