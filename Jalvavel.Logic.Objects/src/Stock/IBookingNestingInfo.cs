namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represent a a booking's nesting info
    /// </summary>
    public interface IBookingNestingInfo : ILogicObject
    {
        /// <summary>
        /// Booking id
        /// </summary>
        int BookingId { set; get; }

        /// <summary>
        /// Order detail project id
        /// </summary>
        int OrderDetailProjectId { set; get; }

        /// <summary>
        /// Quantity to book
        /// </summary>
        double QuantityToBook { set; get; }
    }
}
