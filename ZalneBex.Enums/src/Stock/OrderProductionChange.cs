namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum OrderProductionChange
	{
		NoChanges,
		Changed,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		None = 2,
		Modified = 3
	}
}
