namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// What kind of element is being dropped.
	/// </summary>
	public enum DropState
	{
		None = 0,
		StockElement = 1,
		PartElement = 2,
		// Other-version member: the state in which the nesting preview (CurrentNestingPreview) draws no drop hint; own value (chosen).
		Hide = 3
	}
}
