namespace ZalneBex.Nesting
{
	/// <summary>
	/// A nesting's stock lines sent to the back-end to be saved (NestingStockApiClient.SaveNestingStockListRequest,
	/// 177's NestingStockController).
	/// </summary>
	public class NestingNestingStockDto
	{
	}
}
