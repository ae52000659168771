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
		Cleared,
		/// <summary>Request status named by NormeLin.Base (another version); no part gives its value.</summary>
		Created = 3,
		/// <summary>Invalid request status named by NormeLin.Base (another version); no part gives its value.</summary>
		NonValide = 4,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Valid = 5,
		Processed = 6
	}
}
