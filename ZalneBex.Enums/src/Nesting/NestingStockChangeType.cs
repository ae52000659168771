namespace ZalneBex.Enums.Nesting
{
	/// <summary>
	/// None is 0 and means no change.
	/// </summary>
	public enum NestingStockChangeType
	{
		None,
		TypeChange,
		StockChange,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		SendToNesting = 3,
		Keep = 4,
		// Other-version member: the change 053's send-to-production screen marks the stock nestings of a moved job with; own value (chosen).
		AddAsToBeCreated = 5,
		// Other-version member: the change 053's bar nesting screen marks the stock nestings of deleted job rows with; own value (chosen).
		RowDeleted = 6
	}
}
