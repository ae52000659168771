namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public interface IIncomingBookingInfoDto
	{
		int WeekNumber { get; set; }

		string StockArticleNumber { get; set; }
	}
}
