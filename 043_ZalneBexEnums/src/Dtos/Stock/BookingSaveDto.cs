namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking to save (BookingApiClient.SaveBookings).
	/// </summary>
	public class BookingSaveDto : IBookingSaveDto
	{
	}
}
