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
		Closed = 4,
		/// <summary>Same as Pending (the spelling Jalvavel.Logic's stock services use).</summary>
		PENDING = Pending,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Emmited = 5,
		InProcess = 6,
		FullyDelivered = 7,
		New = 8,
		INPROGRESS = 9,
		ValidatedOrder = 10,
		InProgress = 11,
		// Other-version members that Jalvavel.Logic's DashboardService maps to card statuses; own values (chosen).
		Ordered = 12,
		PartStocked = 13,
		Stocked = 14,
		Undefined = 15
	}
}
