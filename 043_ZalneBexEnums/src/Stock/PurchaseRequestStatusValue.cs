using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// These statuses are sequential from 0.
	/// </summary>
	public enum PurchaseRequestStatusValue
	{
		[TradKeyWordAttribute("En cours")]
		Pending,
		[TradKeyWordAttribute("Valide_")]
		Validated,
		[TradKeyWordAttribute("Solde_")]
		Cleared
	}
}
