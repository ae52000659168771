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
		NotSet = 2,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Order = 3,
		Invalid = 4,
		Wip = 5,
		Published = 6,
		Treated = 7,
		MultiSelected = 8,
		Lost = 9
	}
}
