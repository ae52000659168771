/*
 * Two counters: one for bookings and one for options.
 */
using ValvoNia.Base;

namespace Jalvavel.Logic.Objects.Stock
{
    public class BookingStats : IBookingStats
    {
        public int BookingsCount { get; set; }

        public int OptionsCount { get; set; }
    }
}
