using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// These statuses are sequential from 0.
	/// </summary>
	public enum PriceEnquiryStatusValue
	{
		[TradKeyWordAttribute("en cours")]
		Pending,
		[TradKeyWordAttribute("Valide_")]
		Validated,
		[TradKeyWordAttribute("Termine")]
		Finished,
		/// <summary>Value read from a row that holds none (NormeLin.Base PriceEnquiryMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
		NotSet = 3,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Book = 4,
		Closed = 5,
		TO_PROCESS = 6,
		Sent = 7,
		Deleted = 8
	}
}
