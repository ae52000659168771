using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// The values are powers of two, unlike the status values, so they can be combined.
	/// </summary>
	public enum PurchaseRequestStatusFilter
	{
		[TradKeyWordAttribute("Aucun")]
		None,
		[TradKeyWordAttribute("En cours")]
		Pending = 1,
		[TradKeyWordAttribute("Valide_")]
		Validated = 2,
		[TradKeyWordAttribute("Solde_")]
		Cleared = 4,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		Total = 8,
		PartialRealized = 16
	}
}
