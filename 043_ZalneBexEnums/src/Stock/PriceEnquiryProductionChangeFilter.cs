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
		NoFilter = None
	}
}
