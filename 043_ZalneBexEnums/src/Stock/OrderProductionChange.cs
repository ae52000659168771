namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum OrderProductionChange
	{
		NoChanges,
		Changed
	}
}
