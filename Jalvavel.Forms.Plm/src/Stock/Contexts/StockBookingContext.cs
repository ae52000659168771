/*
 * Adds one booking record to a stock context; the constructor takes the parent context with no
 * default.
 */
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
    class StockBookingContext : StockContext
	{
		IBookingDto booking;
		public IBookingDto Booking
		{
			get => booking;
			set => booking = value;
		}

		internal StockBookingContext(StockContext stockContext) : base(stockContext)
		{
		}
	}
}
