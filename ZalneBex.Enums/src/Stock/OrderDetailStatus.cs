using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Stock
{
	/// <summary>
	/// InProgress is 0.
	/// </summary>
	public enum OrderDetailStatus
	{
		[TradKeyWordAttribute("En cours")]
		InProgress,
		[TradKeyWordAttribute("Solde_")]
		Cleared,
		// Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
		Close = 2,
		FullyDelivered = 3,
		New = 4,
		Finished = 5,
		Active = 6,
		// Other-version members that Jalvavel.Logic's import/export data services name; own values (chosen).
		Completed = 7,
		Open = 8
	}
}
