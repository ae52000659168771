using ZalneBex.Enums.Feedback;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The result of one automatic stock output (StockMovementApiClient).
	/// </summary>
	public class AutoStockOutputResultDto : IAutoStockOutputResultDto
	{
		public int BarId { get; set; }
		public int BookingId { get; set; }
		public int CompanyId { get; set; }
		public int FfcId { get; set; }
		public string Message { get; set; }
		public FeedbackBarStockStatus Status { get; set; }
	}
}
