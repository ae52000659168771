namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// None applies no filter.
	/// </summary>
	public enum PriceEnquiryProductionChangeFilter
	{
		None,
		OnlyNoChanges,
		OnlyChanged,
		/// <summary>No filter, as None.</summary>
		NoFilter = None,
		/// <summary>No filter, as None (IPriceEnquiryService.GetPriceEnquiries' default).</summary>
		All = None,
		/// <summary>Only enquiries production did not change, as OnlyNoChanges (062's PriceEnquiryRepository, another version's name).</summary>
		NotChangedByProduction = OnlyNoChanges
	}
}
