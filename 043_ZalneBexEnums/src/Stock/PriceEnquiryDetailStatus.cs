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
		Cleared
	}
}
