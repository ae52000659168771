namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum OrderDetailProductionChange
	{
		NoChanges,
		Reduced,
		Deleted,
		Increased,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		None = 4,
		Modified = 5,
		Removed = 6,
		Created = 7,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ToProduce = 8,
		Produced = 9,
		NewInDetail = 10,
		Ready = 11,
		Increase = 12,
		Decrease = 13,
		Partial = 14,
		// Other-version member that 053's order line edit reads for a change the user chose to ignore; own value (chosen).
		Ignored = 15
	}
}
