namespace ZalneBex.Feedback
{
	/// <summary>
	/// A bar of a production feedback, as the stock sees it.
	/// </summary>
	public interface IFeedbackBarStockDto
	{
	}
}
