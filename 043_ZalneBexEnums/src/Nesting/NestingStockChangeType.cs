namespace ZalneBex.Enums.Nesting
{
	/// <summary>
	/// None is 0 and means no change.
	/// </summary>
	public enum NestingStockChangeType
	{
		None,
		TypeChange,
		StockChange
	}
}
