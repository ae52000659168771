namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum PurchaseRequestProductionChange
	{
		NoChanges,
		Changed
	}
}
