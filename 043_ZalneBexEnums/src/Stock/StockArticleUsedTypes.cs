namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// Unknown is 0.
	/// </summary>
	public enum StockArticleUsedTypes
	{
		Unknown,
		NotUsed,
		HasMovementWithPrice,
		Used
	}
}
