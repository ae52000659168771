using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// These order statuses are sequential from 0.
	/// </summary>
	public enum OrderStatusValue
	{
		[TradKeyWordAttribute("En cours")]
		Pending,
		[TradKeyWordAttribute("Valide_")]
		Validated,
		[TradKeyWordAttribute("Solde_")]
		Cleared,
		/// <summary>Cancelled order, named by NormeLin.Base (another version); no part gives its value.</summary>
		ORD_CANCELED = 3,
		/// <summary>Closed order, named by NormeLin.Base Order_Factory (another version); no part gives its value.</summary>
		Closed = 4
	}
}
