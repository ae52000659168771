namespace ZalneBex.Feedback
{
	/// <summary>
	/// A bar of a production feedback, as the stock sees it (StockMovementApiClient, StockManagementApiClient).
	/// </summary>
	public class FeedbackBarStockDto : IFeedbackBarStockDto
	{
	}
}
