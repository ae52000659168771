namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Indicates a logical object that represent booking stats 
    /// </summary>
    public interface IBookingStats : ILogicObject
    {
        /// <summary>
        /// Bookings count
        /// </summary>
        int BookingsCount { set; get; }

        /// <summary>
        /// Options count
        /// </summary>
        int OptionsCount { set; get; }
    }
}
