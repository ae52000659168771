namespace ZalneBex.Enums.Nesting
{
	/// <summary>
	/// None is 0 and means no lock.
	/// </summary>
	public enum NestingStockLock
	{
		None,
		AutoNesting,
		Stock,
		ChangedByStock,
		CreatedByStock
	}
}
