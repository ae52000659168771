namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// NoChanges is 0.
	/// </summary>
	public enum PriceEnquiryDetailProductionChange
	{
		NoChanges,
		Changed,
		Deleted,
		/// <summary>Value read from a row that holds none (NormeLin.Base PriceEnquiryMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		NotSet = 3,
		// Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
		None = 4,
		Modified = 5,
		Created = 6,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Urgent = 7,
		Ordered = 8,
		Produced = 9,
		AddPriceEnquiryDetailId = 10,
		/// <summary>Same as NoChanges.</summary>
		NoChange = NoChanges,
		NotApplicable = 12
	}
}
