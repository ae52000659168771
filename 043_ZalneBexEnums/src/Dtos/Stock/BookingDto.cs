namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking (BookingApiClient).
	/// </summary>
	public class BookingDto : IBookingDto
	{
	}
}
