namespace ZalneBex.Stock
{
	/// <summary>
	/// A stock booking.
	/// </summary>
	public interface IBookingDto
	{
	}
}
