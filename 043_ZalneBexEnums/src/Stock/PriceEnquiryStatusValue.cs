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
		Finished
	}
}
