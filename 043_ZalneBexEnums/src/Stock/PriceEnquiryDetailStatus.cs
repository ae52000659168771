using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// InProgress is 0.
	/// </summary>
	public enum PriceEnquiryDetailStatus
	{
		[TradKeyWordAttribute("En cours")]
		InProgress,
		[TradKeyWordAttribute("Solde_")]
		Cleared,
		/// <summary>Value read from a row that holds none (NormeLin.Base PriceEnquiryMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		NotSet = 2
	}
}
