namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum PurchaseRequestProductionChange
	{
		NoChanges,
		Changed,
		/// <summary>Value read from a row that holds none (NormeLin.Base PurchaseRequestMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		None = 2,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		Modified = 3,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		LocalChanged = 4
	}
}
