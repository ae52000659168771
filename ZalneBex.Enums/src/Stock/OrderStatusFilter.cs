using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// The values are powers of two, unlike OrderStatusValue, so they can be combined.
	/// </summary>
	public enum OrderStatusFilter
	{
		[TradKeyWordAttribute("Aucun")]
		None,
		[TradKeyWordAttribute("En cours")]
		Pending = 1,
		[TradKeyWordAttribute("Valide_")]
		Validated = 2,
		[TradKeyWordAttribute("Solde_")]
		Cleared = 4,
		/// <summary>Order filter named by NormeLin.Base (another version); no part gives its value.</summary>
		ALL_ORD = 8,
		// Other-version members that 141's stock filter selectors (ElnoRa.Data.Alridex.Stock) offer; own values (chosen).
		All = 16,
		Satisfied = 32,
		UnSatisfied = 64
	}
}
