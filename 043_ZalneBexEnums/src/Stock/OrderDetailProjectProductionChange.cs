namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum OrderDetailProjectProductionChange
	{
		NoChanges,
		Changed,
		Added,
		New
	}
}
