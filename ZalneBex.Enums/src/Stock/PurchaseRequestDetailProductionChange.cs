namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum PurchaseRequestDetailProductionChange
	{
		NoChanges,
		Changed,
		Deleted,
		/// <summary>Value read from a row that holds none (NormeLin.Base PurchaseRequestMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		None = 3,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		Modified = 4,
		Created = 5,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		ExternalChanged = 6,
		LocalChanged = 7,
		NewPurchaseRequest = 8
	}
}
