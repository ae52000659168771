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
		Removed = 7,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Project = 8,
		Global = 9,
		DeleteInDetail = 10,
		NewInDetail = 11,
		Finished = 12,
		NotAllocatedByPriceList = 13,
		Existing = 14,
		Deleted = 15
	}
}
