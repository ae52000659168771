namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum PriceEnquiryProductionChange
	{
		NoChanges,
		Changed,
		/// <summary>Value read from a row that holds none (NormeLin.Base PriceEnquiryMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		NotSet = 2,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		None = 3,
		Modified = 4,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		HasChanges = 5,
		/// <summary>Same as NoChanges.</summary>
		NoChange = NoChanges
	}
}
