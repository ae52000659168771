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
		New,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		None = 4,
		Modified = 5,
		Created = 6,
		Removed = 7
	}
}
