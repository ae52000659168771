using ZalneBex.Enums.Feedback;

namespace ZalneBex.Stock
{
	/// <summary>
	/// The result of one automatic stock output.
	/// </summary>
	public interface IAutoStockOutputResultDto
	{
		int BarId { get; set; }
		int BookingId { get; set; }
		int CompanyId { get; set; }
		int FfcId { get; set; }
		string Message { get; set; }
		FeedbackBarStockStatus Status { get; set; }
	}
}
